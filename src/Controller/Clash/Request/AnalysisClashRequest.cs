/*
 * Input for the case clash analysis. DataAnnotations require Name and PatientAge and accept Gender
 * only as 1 or 2, so an omitted Gender, which defaults to 0, fails validation. Vital signs arrive
 * twice: as typed values in VitalSignsValueModel and as text in VitalSignsTextModel. ClashService
 * sends the typed model to the numeric checks and the case analysis, and the text model to the
 * early-warning vital-sign analysis. PatientAge is free text that ClashService normalizes before
 * any use.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Clash.Request
{
    /// <summary>
    /// 病例智能碰撞分析请求模型
    /// </summary>
    public class AnalysisClashRequest
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "Name 姓名是必须的")]
        public string Name { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "患者年龄是必须的")]
        public string PatientAge { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(1, 2, ErrorMessage = "性别  1:男 2:女")]
        public int Gender { get; set; }

        /// <summary>
        /// 是否妊娠
        /// </summary>
        public bool IsPregnant { get; set; }

        /// <summary>
        /// 病例文本
        /// </summary>
        public string CaseText { get; set; } = "";

        /// <summary>
        /// 病例生命体征输入值
        /// </summary>
        public PatientVitalSignsModel VitalSignsValueModel { get; set; } = new();

        /// <summary>
        /// 病历生命提示从文本中解析得到的生命体征值
        /// </summary>
        public VitalSignsTextExtendedParameters VitalSignsTextModel { get; set; } = new();
    }

    /// <summary>
    /// 病历文本中解析得到的生命体征值
    /// </summary>
    public class VitalSignsTextExtendedParameters
    {
        /// <summary>
        /// Each text field starts empty rather than null, so a request that leaves them out still
        /// hands strings to the analysis.
        /// </summary>
        public VitalSignsTextExtendedParameters() {
            TemperatureText = "";
            BloodPressureText = "";
            HeartRateText = "";
            BloodOxygenText = "";
            BloodSugarText = "";
            BreathingText = "";
        }
        public string TemperatureText { get; set; }

        public string BloodPressureText { get; set; }

        public string HeartRateText { get; set; }

        public string BloodOxygenText { get; set; }

        public string BloodSugarText { get; set; }
        public string BreathingText { get; set; }
    }
}
