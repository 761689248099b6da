/*
 * Holds the ResponseInfo text, empty by default, returned after deleting clash data by user.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class DelClashDataByUserIdResponse
    {
        public string ResponseInfo { get; set; } = "";
    }
}
