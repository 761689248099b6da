/*
 * Carries a single integer Id as the whole request body.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetAllMedicineByMedRequest
    {
        public int Id { get; set; }
    }
}
