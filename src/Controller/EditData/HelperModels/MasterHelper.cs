/*
 * Carries master-level clash fields without son rows; MarkContent and SuggestedContent have no
 * initializer, so they default to null.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.HelperModels
{
    public class MasterHelper
    {
        /// <summary>
        /// 存在几个冲突值
        /// </summary>
        public int ClashCount { get; set; }
        public int ShowType { get; set; }
        public string MarkContent { get; set; }
        public string SuggestedContent { get; set; }
    }
}
