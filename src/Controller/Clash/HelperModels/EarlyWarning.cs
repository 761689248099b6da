/*
 * Warning result with a title, a summed score and text; the constructor creates the
 * lowercase-named earlyWarningList empty, so it starts non-null.
 */
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class EarlyWarning
    {
        public EarlyWarning()
        {
            earlyWarningList = new List<EarlyWarningHelp>();
        }
        public string TitleName { get; set; } = "";
        public int SumScore { get; set; }
        public string TipsText { get; set; } = "";
        public List<EarlyWarningHelp> earlyWarningList { get; set; }
    }
}
