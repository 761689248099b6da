/*
 * Shapes one master entry in an add request: a clash count, a show type and text fields, plus son
 * rows that each name a table, an id, and min, max and unit values held as strings.
 */
using Zalvirio.Clash.Core.Enum;

namespace Zalvirio.Clash.Application.Controller.EditData.HelperModels
{
    /// <summary>
    /// 新增时
    /// </summary>
    public class AddMasterSonHelper
    {
        /// <summary>
        /// 存在几个冲突值;0 表示missing中 No data/Invalid data January 2023 confirmed
        /// </summary>
        public int ClashCount { get; set; }
        public int ShowType { get; set; }
        public string MarkContent { get; set; } = "";
        public string SuggestedContent { get; set; } = "";

        /// <summary>
        /// When the payload omits it, this stays an empty list rather than null.
        /// </summary>
        public List<SonHelper> SonList { get; set; } = new List<SonHelper>();
    }

    public class SonHelper
    {
        public int Type { get; set; }
        public string TblName { get; set; } = "";
        public string TblCName { get; set; } = "";
        public string TblId { get; set; } = "";

        public string MinValue { get; set; } = "";
        public string MaxValue { get; set; } = "";
        public string UnitValue { get; set; } = "";
    }

}
