/*
 * Has the same members as VitalSignsCrisis: a double age, one double reading, and source text left
 * null by default.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class VitalSignsCrisisHelp
    {
        public double AgeValue { get; set; }

        public double ValueOne { get; set; }

        /// <summary>
        /// 医嘱原文
        /// </summary>
        public string OriginalText { get; set; }
    }
}
