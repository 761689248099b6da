/*
 * Wraps the risk tips GetClinicalCrisis builds, after merging tips whose symptom lists match.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;
using Zalvirio.Clash.Core.BaseModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetClinicalCrisisResponse
    {
        public List<RecommendTips> RecommendTipsList { get; set; }
    }
}
