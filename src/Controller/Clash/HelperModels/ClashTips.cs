/*
 * A titled tip with text, an int ShowType and a list of ClashTipsHelp entries that the constructor
 * creates empty.
 */
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class ClashTips
    {
        public ClashTips()
        {
            ClashList = new List<ClashTipsHelp>();
        }
        public string TipsTitle { get; set; } = "";
        public string TipsText { get; set; } = "";
        public int ShowType { get; set; }
        public List<ClashTipsHelp> ClashList { get; set; }
    }
}
