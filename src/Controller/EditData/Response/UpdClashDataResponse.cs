/*
 * Holds the ResponseInfo text, empty by default, returned after updating clash data.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class UpdClashDataResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
