/*
 * Decides whether a new clinical-crisis tip repeats one already collected by comparing symptom
 * lists by position, and merges it into the first match.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Services
{
    /// <summary>
    /// 推荐模块 helper
    /// </summary>
    public class RecomHelperService : ITransient, IRecomHelperService
    {
        /// <summary>
        /// 临床危象 去重
        /// </summary>
        /// <param name="recommendTipsList"></param>
        /// <param name="recommendList"></param>
        /// <param name="recommendTips"></param>
        /// <returns></returns>
        public bool ClinicalCrisisRepeat(List<RecommendTips> recommendTipsList, List<RecommendTipsHelp> recommendList, RecommendTips recommendTips)
        {
            foreach (var item in recommendTipsList)
            {
                var itemRecommend = item.recommendTipsList;
                bool isRepeat = false;
                // Only the shorter length is compared, so a prefix counts: existing [3,5,8] and
                // new [3,5] match. If either list is empty, the loop never runs and there is no
                // repeat.
                int judge = itemRecommend.Count > recommendList.Count ? recommendList.Count : itemRecommend.Count;
                for (int i = 0; i < judge; i++)
                {
                    // A single mismatch ends the check, so [5,3] against [3,5] is no repeat.
                    if (itemRecommend[i].Id == recommendList[i].Id)
                    {
                        isRepeat = true;
                    }
                    else
                    {
                        isRepeat = false;
                        break;
                    }
                }
                if (isRepeat)
                {
                    // Names and texts are joined with commas, and DistinctBy keeps the first entry
                    // per symptom Id; false tells the caller not to add the new tip.
                    item.Name = item.Name + "," + recommendTips.Name;
                    item.TipsText = item.TipsText + "," + recommendTips.TipsText;
                    item.recommendTipsList.AddRange(recommendList);
                    item.recommendTipsList = item.recommendTipsList.DistinctBy(e => e.Id).ToList();
                    return false;
                }
            }
            // True also when nothing has been collected yet.
            return true;
        }
    }
}
