/*
 * Login request body. Phone and password are both Required, so model validation rejects a request
 * missing either.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.Controller.Register.Request
{
    public class LoginRequest
    {
        [Required]
        public string Phone { get; set; }

        [Required]
        public string PassWord { get; set; }
    }
}
