/*
 * Declares the text helpers behind clash analysis: age, name and sex getters that take case text,
 * cleaning and title splitting of that text, extraction of lab, check, drug, Fmu and Top entries,
 * and judging the extracted entries into ClashTips lists. Several extractors return the text
 * alongside their list as a tuple, while AnalysisChk and AnalysisLab return only the list. A
 * number of members have Task twins that take the same arguments.
 */
using Zalvirio.Analysis.Application.Controller.Distinguish.Response;
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvirio.Clash.Application.Controller.Clash.Services
{
    public interface IClashHelperService
    {
        /// <summary>
        /// Exposed get-only, but as a List&lt;int&gt; its contents can still be changed by any
        /// caller holding the list.
        /// </summary>
        List<int> keyno_list { get; }
        string AgeMultiUnit(string age);
        Task<string> AgeMultiUnitAsync(string age);
        /// <summary>
        /// 年龄提示:去语法
        /// </summary>
        /// <param name="age"></param>
        /// <returns></returns>
        string AgeTipsStandard(string age);
        /// <summary>
        /// 转换月龄
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        int AgeUnitConverDay(int value, string unit);
        (string asa, string strASA) AnalysisASA(string caseText);
        List<AnalysisChk> AnalysisChk(string caseText);
        Task<List<AnalysisChk>> AnalysisChkAsync(string caseText);

        (List<AnalysisDru> druList, string caseText) AnalysisDru(string caseText);
        Task<(List<AnalysisDru> druList, string caseText)> AnalysisDruAsync(string caseText);
        (List<AnalysisFmu> fmuList, string caseText) AnalysisFmu(string caseText);
        Task<(List<AnalysisFmu> fmuList, string caseText)> AnalysisFmuAsync(string caseText);
        List<AnalysisLab> AnalysisLab(string caseText);
        Task<List<AnalysisLab>> AnalysisLabAsync(string caseText);
        /// <summary>
        /// Returns nothing, so any result of the check has to come back through the ClashTips list
        /// or the analysis response passed in; the Task twin likewise yields no value.
        /// </summary>
        void AnalysisSymMutex(List<ClashTips> clashTipsList, AnalysisOutpatientDepartmentCaseResponse analysisResult);
        Task AnalysisSymMutexAsync(List<ClashTips> clashTipsList, AnalysisOutpatientDepartmentCaseResponse analysisResult);
        (List<AnalysisTop> topList, string caseText) AnalysisTop(string caseText);
        /// <summary>
        /// Unlike the IClashCrisisTips method of the same name, this one reads a
        /// PatientVitalSignsModel, whose readings are strings, plus an age string, and returns
        /// ClashTips instead of a dictionary.
        /// </summary>
        List<ClashTips> AnalysisVitalSignsCrisis(string age, PatientVitalSignsModel vitalSignsValueModel);
        Task<List<ClashTips>> AnalysisVitalSignsCrisisAsync(string age, PatientVitalSignsModel vitalSignsValueModel);
        List<ClashTips> AnesthesiaRiskTips(string asa, string strASA, string caseText);
        string CaseGetPatientAge(string caseText);
        string CaseGetPatientName(string caseText);
        string CaseGetPatientSex(string caseText);
        string CaseGetTitle(string str);
        string CaseMissingTitle(List<string> caseTitleList);
        string CaseTextClean(string caseText);
        Task<string> CaseTextCleanAsync(string caseText);
        string CaseTextReplace(string caseText);
        Task<string> CaseTextReplaceAsync(string caseText);
        string CaseTitlePerfect(string caseText, List<string> titleNameList);
        List<string> ChiefComplaintStandard(string caseText);
        List<ChkLabTipsRepeatModel> ChkTipsRepeat(string caseText);
        void CreateSerial(string tempCaseText, string symbol, int i, string[] diagnosisArray);
        string DateOrderStandard(string[] shortSentenceList);
        List<string> DiagnoseStandard(string caseText);
        /// <summary>
        /// Takes a second reading, valueTwo, where VitalSignsCrisis holds only ValueOne, and builds
        /// a single ClashTips.
        /// </summary>
        ClashTips GetVitalSignsCrisis(string titleName, double ageValue, double valueOne,
            double valueTwo, string originalText);
        List<SensitiveDrugs> HandlingSensitiveDrugs(string caseText);
        /// <summary>
        /// The lab, check and drug lists match the element types returned by AnalysisLab,
        /// AnalysisChk and the first tuple item of AnalysisDru, so those extractions must produce
        /// their results before this judgment runs.
        /// </summary>
        List<ClashTips> JudgmentClash(string age, string sex, List<string> caseTitleList, AnalysisOutpatientDepartmentCaseResponse analysisResult,
                    List<AnalysisLab> labList, List<AnalysisChk> chkList, List<AnalysisDru> druList);
        Task<List<ClashTips>> JudgmentClashAsync(string age, string sex, List<string> caseTitleList, AnalysisOutpatientDepartmentCaseResponse analysisResult,
                    List<AnalysisLab> labList, List<AnalysisChk> chkList, List<AnalysisDru> druList);
        void JudgmentOtherClash(ClashTips tempClashTips, Clash_Son son, List<string> caseTitleList);
        List<ChkLabTipsRepeatModel> LabTipsRepeat(string caseText);
        string[] SerialNumberSeparate(string tempCaseText, string symbol);
        string SplitFrontNumber(string original);
        (List<string> titleList, string caseText) TitleSplit(string caseText, List<string> titleNameList);
        Task<(List<string> titleList, string caseText)> TitleSplitAsync(string caseText, List<string> titleNameList);
        (List<DruClashTips> druClashTipsList, List<AnalysisWop> wopSurgeryList, List<AnalysisWop> wopTreatment) TreatmentPlanTips(string caseText,
            List<SensitiveDrugs> sensitiveDrugs);
        /// <summary>
        /// Returns the age as a double, the type that GetVitalSignsCrisis expects for ageValue.
        /// </summary>
        double VitalSignsAgeConvert(string age);
        List<ClashTips> VitalSignsClash(AnalysisOutpatientDepartmentCaseResponse analysisResult);
        Task<List<ClashTips>> VitalSignsClashAsync(
            AnalysisOutpatientDepartmentCaseResponse analysisResult);
        /// <summary>
        /// Like CaseMissingTitle, takes the title list and reports its finding as one string.
        /// </summary>
        string VitalSignsMissing(List<string> caseTitleList);
    }
}
