/*
 * Vital-sign inputs held as raw text. Each one defaults to an empty string instead of null, so a
 * value the client leaves out arrives as empty text rather than as a number.
 */
namespace Zalvirio.Analysis.Application.Controller.Distinguish.Dtos
{
    /// <summary>
    /// 生命体征输入值(字段同 PatientVitalSignsModel)
    /// </summary>
    public class PatientVitalSignsDto
    {
        public string Temperature { get; set; } = "";
        public string SystolicPressure { get; set; } = "";
        public string DiastolicPressure { get; set; } = "";
        public string HeartRate { get; set; } = "";
        public string Breathe { get; set; } = "";
        public string BloodGlucose { get; set; } = "";
        public string BloodOxygen { get; set; } = "";
    }
}
