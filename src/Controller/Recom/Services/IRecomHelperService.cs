/*
 * Declares a single bool check that receives two recommendation lists and one RecommendTips item
 * to compare against them.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;
using Zalvirio.Clash.Core.BaseModels;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Recom.Services
{
    public interface IRecomHelperService
    {
        bool ClinicalCrisisRepeat(List<RecommendTips> recommendTipsList, List<RecommendTipsHelp> recommendList, RecommendTips recommendTips);
    }
}
