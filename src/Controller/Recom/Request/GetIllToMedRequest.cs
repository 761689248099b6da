/*
 * Request carrying a single integer Id and nothing else.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetIllToMedRequest
    {
        public int Id { get; set; }
    }
}
