/*
 * Response holding a numeric Id and an access token string.
 */
namespace Zalvirio.Clash.Application.Test.Response
{
    public class GetTokenResponse
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        public string AccessToken { get; set; }   
    }
}
