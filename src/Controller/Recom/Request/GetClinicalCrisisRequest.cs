/*
 * Carries the symptom ids GetClinicalCrisis looks up; the list starts empty.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetClinicalCrisisRequest
    {
        public GetClinicalCrisisRequest()
        {
            IdList = new List<int>();
        }
        public List<int> IdList { get; set; }
    }
}
