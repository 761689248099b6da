/*
 * Holds the ResponseInfo text, empty by default, returned after updating inspection records.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class UpdClashInspectResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
