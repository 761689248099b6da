/*
 * Holds an age and one numeric reading as doubles, plus source text, which has no default and
 * starts null.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class VitalSignsCrisis
    {

        public double AgeValue { get; set; }

        public double ValueOne { get; set; }

        /// <summary>
        /// 医嘱原文
        /// </summary>
        public string OriginalText { get; set; }
    }
}
