/*
 * Holds one tip's name, text fields and date, plus a list of repeat entries that the constructor
 * creates, so a new instance starts with an empty list rather than null.
 */
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class ChkLabTipsRepeatModel
    {
        public ChkLabTipsRepeatModel()
        {
            RepeatList = new List<ChkLabRepeatModel>();
        }
        public string Name { get; set; }
        public string OriginalText { get; set; } = "";
        public string DateRecord { get; set; } = "";
        public string TipsText { get; set; } = "";
        public List<ChkLabRepeatModel> RepeatList { get; set; }
    }
}
