/*
 * Input to the case analysis. The shown service reads CaseText, which it upper-cases and splits
 * into clauses, and compares Gender with the gender codes of symptoms.
 */
using Zalvirio.Analysis.Application.Controller.Distinguish.Dtos;

namespace Zalvirio.Analysis.Application.Controller.Distinguish.Request
{
    /// <summary>
    /// 门诊/急诊病历分析请求
    /// </summary>
    public class AnalysisOutpatientDepartmentCaseRequest
    {
        public string CaseText { get; set; } = "";

        /// <summary>
        /// 性别 1:男 2:女
        /// </summary>
        public int Gender { get; set; }

        public bool IsPregnant { get; set; }

        public string PatientAge { get; set; } = "";

        /// <summary>
        /// Starts as an empty instance rather than null.
        /// </summary>
        public PatientVitalSignsDto VitalSignsValueModel { get; set; } = new();
    }
}
