using Zalvirio.Clash.Core.Enum;

namespace Zalvirio.Clash.Application.Controller.EditData.HelperModels
{
    /// <summary>
    /// 更新时
    /// </summary>
    public class UpdMasterSonHelper
    {
        /// <summary>
        /// Id of the existing master record to update.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 存在几个冲突值;0 表示missing中 No data/Invalid data January 2023 confirmed
        /// </summary>
        public int ClashCount { get; set; }
        public int ShowType { get; set; }
        public string MarkContent { get; set; } = "";
        public string SuggestedContent { get; set; } = "";
        public List<SonHelper> SonList { get; set; } = new List<SonHelper>();

    }
}
