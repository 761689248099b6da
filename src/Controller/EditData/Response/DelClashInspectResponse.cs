/*
 * Holds the ResponseInfo text, empty by default, returned after deleting inspection records.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class DelClashInspectResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
