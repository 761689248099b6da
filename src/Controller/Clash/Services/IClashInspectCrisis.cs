using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvirio.Clash.Application.Controller.Clash.Services
{
    /// <summary>
    /// Checks lab-sheet crisis values against age and a gender given as an int.
    /// </summary>
    public interface IClashInspectCrisis
    {
        /// <summary>
        /// 分析检验单危机值
        /// </summary>
        /// <param name="caseText"></param>
        /// <param name="age"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        List<ClashTips> AnalysisMedicalExamination(string caseText, string age, int gender);

        /// <summary>
        /// 分析检验单危机值
        /// </summary>
        /// <param name="caseText"></param>
        /// <param name="age"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        Task<List<ClashTips>> AnalysisMedicalExaminationAsync(string caseText, string age, int gender);
    }
}
