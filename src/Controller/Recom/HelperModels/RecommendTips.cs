/*
 * Models a suggestion tip with a name, a text and its supporting entries, which RecomHelperService
 * merges when entries match.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.HelperModels
{
    public class RecommendTips
    {
        public string Name
        {
            get; set;
        } = "";
        public string TipsText { get; set; } = "";
        /// <summary>
        /// Creates the entry list empty, so GetClinicalCrisis can AddRange into it at once.
        /// </summary>
        public RecommendTips()
        {
            recommendTipsList = new List<RecommendTipsHelp>();
        }
        /// <summary>
        /// 显示类型(0 预留属性，无作用 1 诊断)
        /// </summary>
        public int ShowType { get; set; }

        /// <summary>
        /// 只用于去重
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Entry order matters, because duplicate checks compare entries by position.
        /// </summary>
        public List<RecommendTipsHelp> recommendTipsList
        {
            get; set;
        }
    }
    public class RecommendTipsHelp
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        /// <summary>
        /// 原文
        /// </summary>
        public string OriginalText { get; set; } = "";
    }
}
