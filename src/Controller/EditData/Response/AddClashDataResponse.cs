/*
 * Holds the ResponseInfo text, empty by default, returned after adding clash data.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class AddClashDataResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
