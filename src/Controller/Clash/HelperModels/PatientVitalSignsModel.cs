/*
 * Carries seven vital-sign readings as strings, so each value keeps its raw text form instead of
 * being parsed on input. Each property has a PatientValidation attribute with a pair of numbers,
 * smaller first, and the pair differs per reading; temperature is the only reading whose pair does
 * not start at zero. The constructor sets all seven readings to the empty string, so a newly made
 * model never holds null, even for readings nobody supplied.
 */
using Zalvirio.Clash.Application.Helper.ValidationHelper;


namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class PatientVitalSignsModel
    {
        public PatientVitalSignsModel()
        {
            Temperature = "";
            DiastolicPressure = "";
            SystolicPressure = "";
            HeartRate = "";
            Breathe = "";
            BloodGlucose = "";
            BloodOxygen = "";
        }
        /// <summary>
        /// 体温
        /// </summary>
        [PatientValidation(14.1, 46.6)]
        public string Temperature { get; set; }

        /// <summary>
        /// 血压 收缩压
        /// </summary>
        [PatientValidation(0, 300.1)]
        public string SystolicPressure { get; set; }

        /// <summary>
        /// 血压 舒张压
        /// </summary>
        [PatientValidation(0, 300.1)]
        public string DiastolicPressure { get; set; }

        /// <summary>
        /// 心率
        /// </summary>
        [PatientValidation(0, 300.1)]
        public string HeartRate { get; set; }

        /// <summary>
        /// 呼吸
        /// </summary>
        [PatientValidation(0, 80.1)]
        public string Breathe { get; set; }

        /// <summary>
        /// 血糖
        /// </summary>
        [PatientValidation(0, 100)]
        public string BloodGlucose { get; set; }

        /// <summary>
        /// 血氧
        /// </summary>
        [PatientValidation(0, 100.1)]
        public string BloodOxygen { get; set; }
    }
}
