/*
 * Request with an Id, an Age held as a string, and a Gender limited to 1 or 2.
 */
using System.ComponentModel.DataAnnotations;
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetLabtoIllRequest
    {
        public int Id { get; set; }
        public string Age { get; set; }
        [Range(1, 2, ErrorMessage = "性别  1:男 2:女")]
        public int Gender { get; set; }
    }
}
