/*
 * Warning result with an int ShowType, text, title names, a score and warning entries; both lists
 * start empty, and TotalScore is a public field rather than a property.
 */
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class WarningTipsModel
    {
        public int ShowType { get; set; }
        public string TipsText { get; set; } = "";
        public List<string> TitleNameList { get; set; } = new List<string>();
        public int TotalScore;
        public List<WarningTipsHelp> WarningList { get; set; } = new List<WarningTipsHelp>();
    }
}
