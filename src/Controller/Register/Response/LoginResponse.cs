/*
 * Login result body, carrying the user's name and the name of the user's studio.
 */
namespace Zalvirio.Clash.Application.Controller.Register.Response
{
    public class LoginResponse
    {
        public string UserName { get; set; }
        public string StudioName { get; set; }
    }
}
