/*
 * Flattens one son row together with its master id, user name and modify time.
 */
using Zalvirio.Clash.Core.Enum;

namespace Zalvirio.Clash.Application.Controller.EditData.HelperModels
{
    public class MasterSonHelper
    {
        public string UserName { get; set; }
        public int MasterId { get; set; }
        public int Type { get; set; }
        public string TblName { get; set; } = "";
        public string TblCName { get; set; } = "";
        /// <summary>
        /// TblId, like UserName, has no initializer and stays null until set; an unset ModifyTime
        /// is DateTime.MinValue.
        /// </summary>
        public string TblId { get; set; }
        public string MinValue { get; set; } = "";
        public string MaxValue { get; set; } = "";
        public string UnitValue { get; set; } = "";
        public string SuggestedContent { get; set; } = "";
        public DateTime ModifyTime { get; set; }
    }
}
