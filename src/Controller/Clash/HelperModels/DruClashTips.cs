/*
 * Drug clash tip holding text, an int ShowType and a SensitiveDrugs list that the constructor
 * creates empty.
 */
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class DruClashTips
    {
        public DruClashTips()
        {
            SensitiveDrugTipsList = new List<SensitiveDrugs>();
        }
        public string TipsText { get; set; } = "";
        public int ShowType { get; set; }
        public List<SensitiveDrugs> SensitiveDrugTipsList { get; set; }
    }
}
