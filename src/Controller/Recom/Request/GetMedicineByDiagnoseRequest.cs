/*
 * Carries the diagnosis Id whose approved cure paths GetMedicineByDiagnose reads.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetMedicineByDiagnoseRequest
    {
        public int Id { get; set; }
    }
}
