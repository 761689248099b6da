/*
 * Declares the two asynchronous case operations behind the clash controller: clash analysis and
 * format standardization, each mapping its own request type to a response type.
 */
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Application.Controller.Clash.Response;
using System.Threading.Tasks;

namespace Zalvirio.Clash.Application.Controller.Clash.Services
{
    public interface IClashService
    {
        /// <summary>
        /// 病例冲突识别
        /// </summary>
        /// <returns></returns>
        Task<AnalysisClashResponse> AnalysisCaseClash(AnalysisClashRequest info);
        Task<CaseFormatStandardResponse> CaseFormatStandard(CaseFormatStandardRequest info);
    }
}
