/*
 * Carries one Id and Name pair as the whole response.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetIllToMedResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
