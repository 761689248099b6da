using Zalvirio.Analysis.Application.Controller.Distinguish.Request;
using Zalvirio.Analysis.Application.Controller.Distinguish.Response;

namespace Zalvirio.Analysis.Application.Controller.Distinguish.Services
{
    /// <summary>
    /// 病历识别服务
    /// </summary>
    public interface IDistinguishService
    {
        /// <summary>
        /// 门诊/急诊病历分析: 识别症状(阳性/阴性/性别冲突)及疾病
        /// </summary>
        AnalysisOutpatientDepartmentCaseResponse AnalysisOutpatientDepartmentCase(AnalysisOutpatientDepartmentCaseRequest info);
    }
}
