/*
 * Request carrying a list of integer ids, created empty by the constructor.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetSymTestByIllRequest
    {
        public GetSymTestByIllRequest()
        {
            IdList = new List<int>();
        }
        public List<int> IdList { get; set; }
    }
}
