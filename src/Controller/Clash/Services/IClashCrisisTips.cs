/*
 * Declares vital-sign crisis analysis and early-warning scoring. AnalysisVitalSignsCrisis turns
 * case text, an age string and extended parameters into a dictionary of VitalSignsCrisis lists
 * keyed by string, plus a ChildrenFlag bool. That dictionary, together with the same case text, is
 * exactly the input that the adult and children early-warning methods take, and each of them
 * returns a WarningTipsModel. These three operations each come in a synchronous form and a Task
 * form with identical inputs. Lower-level scorers return per-system tuples of a score, a
 * seriousness value and a text fragment.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Application.Controller.Clash.Response;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvirio.Clash.Application.Controller.Clash.Services
{
    /// <summary>
    /// Adult and children scoring differ in shape: GetVitalSignsCrisisAdultScore takes only a title
    /// name and a value and returns an int, while the children variant also needs the age and the
    /// case text and returns a seriousness bool beside the score.
    /// </summary>
    public interface IClashCrisisTips
    {
        /// <summary>
        /// 分析生命体征危机值
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        (Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, bool ChildrenFlag) AnalysisVitalSignsCrisis(string caseText, string age,
            VitalSignsTextExtendedParameters vitalSignsTextModel);
        /// <summary>
        /// Task form of the analysis; it takes the same three arguments and yields the same tuple
        /// of dictionary and flag.
        /// </summary>
        Task<(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, bool ChildrenFlag)> AnalysisVitalSignsCrisisAsync(string caseText, string age,
            VitalSignsTextExtendedParameters vitalSignsTextModel);
        /// <summary>
        /// 成人：获取类似WEWS评分
        /// </summary>
        /// <returns></returns>
        WarningTipsModel GetEarlyWarningAdult(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);

        /// <summary>
        /// Task form of the adult warning; the children pair below follows the same pattern with
        /// identical parameters.
        /// </summary>
        Task<WarningTipsModel> GetEarlyWarningAdultAsync(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);
        /// <summary>
        ///  儿童：获取类似WEWS评分
        /// </summary>
        /// <returns></returns>
        WarningTipsModel GetEarlyWarningChildren(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);
        /// <summary>
        ///  儿童：获取类似WEWS评分
        /// </summary>
        /// <returns></returns>
        Task<WarningTipsModel> GetEarlyWarningChildrenAsync(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);
        /// <summary>
        /// 获取意识
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        (int score, int serious, string tempStr) GetConsciousnessScore(string caseText);
        /// <summary>
        /// 获取呼吸系统打分
        /// </summary>
        /// <param name="vitalSignsCrisis"></param>
        /// <returns></returns>
        (int score, int serious, string tempStr) GetRespiratorySystemScore(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);
        /// <summary>
        /// 获取成人循环系统打分
        /// </summary>
        /// <param name="vitalSignsCrisis"></param>
        /// <returns></returns>
        (int score, int serious, string tempStr) GetCirculatorySystemScore(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText);
        /// <summary>
        ///     获取危机值生命体征打分 成人
        /// </summary>
        /// <param name="titleName"></param>
        /// <param name="valueOne"></param>
        /// <returns></returns>
        int GetVitalSignsCrisisAdultScore(string titleName, double valueOne);
        /// <summary>
        /// 获取危机值生命体征打分 儿童
        /// </summary>
        /// <param name="titleName"></param>
        /// <param name="valueOne"></param>
        /// <param name="ageValue"></param>
        /// <returns></returns>
        (int score, bool isScrious) GetVitalSignsCrisisChildrenScore(string titleName, double valueOne, double ageValue,
    string caseText);
    }
}
