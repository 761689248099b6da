/*
 * Holds the ResponseInfo text, empty by default, returned after adding inspection records.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class AddClashInspectResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
