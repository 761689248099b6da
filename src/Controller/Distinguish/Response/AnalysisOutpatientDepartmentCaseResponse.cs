using Zalvirio.Clash.Application.Controller.Clash.HelperModels;

namespace Zalvirio.Analysis.Application.Controller.Distinguish.Response
{
    /// <summary>
    /// 门诊/急诊病历分析结果
    /// </summary>
    public class AnalysisOutpatientDepartmentCaseResponse
    {
        /// <summary>
        /// 阳性症状
        /// </summary>
        public List<AnalysisSym> PositiveSym { get; set; } = new();

        /// <summary>
        /// 阴性症状
        /// </summary>
        public List<AnalysisSym> NegativeSym { get; set; } = new();

        /// <summary>
        /// 与患者性别冲突的阳性症状
        /// </summary>
        public List<AnalysisSym> GenderClashSym { get; set; } = new();

        /// <summary>
        /// 阳性疾病
        /// </summary>
        public List<AnalysisIll> PositiveIll { get; set; } = new();
    }
}
