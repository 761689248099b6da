/*
 * Request with a list of ids, an Age string defaulting to empty, and a Gender the Range attribute
 * limits to 1 or 2, so 0 is rejected.
 */
using System.ComponentModel.DataAnnotations;
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetTreatmentBySymRequest
    {
        public GetTreatmentBySymRequest()
        {
            IdList = new List<int>();
        }
        public List<int> IdList { get; set; }

        public string Age { get; set; } = "";

        [Range(1, 2, ErrorMessage = "性别  1:男 2:女")]
        public int Gender { get; set; }
    }
}
