/*
 * Holds the cached lab and check entries related to a drug after the Gender filter; both lists
 * start empty.
 */
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetDruToLabChkResponse
    {
        public GetDruToLabChkResponse()
        {
            LabList = new List<LabCacheDto>();
            ChkList = new List<ChkCacheDto>();
        }
        public List<LabCacheDto> LabList { get; set; }
        public List<ChkCacheDto> ChkList { get; set; }
    }
}
