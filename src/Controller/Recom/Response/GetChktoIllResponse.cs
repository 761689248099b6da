/*
 * Wraps a list of IllHelp illness records, created empty so results can be appended directly.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetChktoIllResponse
    {
        public GetChktoIllResponse()
        {
            IllList = new List<IllHelp>();
        }

        public List<IllHelp> IllList { get; set; }
    }
}
