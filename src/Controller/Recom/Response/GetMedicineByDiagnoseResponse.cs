/*
 * Collects medicines from a diagnosis's approved cure paths; the list starts empty, so a diagnosis
 * with none returns an empty list.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetMedicineByDiagnoseResponse
    {
        public GetMedicineByDiagnoseResponse()
        {
            MedicineList = new List<MedicineModel>();
        }
        public List<MedicineModel> MedicineList { get; set; }
    }
}
