/*
 * Holds the ResponseInfo text, empty by default, returned after deleting clash data.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class DelClashDataResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
