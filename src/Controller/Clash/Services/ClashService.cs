/*
 * Two entry points over a case text. AnalysisCaseClash normalizes age and text and splits the text
 * into titled sections. It then extracts labs, examinations, drugs and operations, and runs the
 * outpatient case analysis. It fills WarningTips from an early-warning check and builds
 * ClashTipsList from four more sources, which a final mutex pass receives whole.
 * CaseFormatStandard splits the text the same way and gathers format tips about age, dates, chief
 * complaint, diagnosis and missing sections.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Application.Controller.Clash.Response;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Zalvirio.Analysis.Application.Controller.Distinguish.Services;
using Zalvirio.Analysis.Application.Controller.Distinguish.Dtos;
using Zalvirio.Analysis.Application.Controller.Distinguish.Request;
using Zalvirio.Analysis.Application.Controller.Distinguish.Response;
using Furion.DependencyInjection;
using Mapster;
using SqlSugar;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvirio.Clash.Application.Controller.Clash.Services;

public class ClashService : IClashService, ITransient, IPrivateDependency
{
    private readonly SqlSugarClient _db;
    private readonly IClashHelperService _helperService;
    private readonly ICustomCacheHelper _cacheHelper;
    private readonly IClashCrisisTips _crisisTips;
    private readonly IClashInspectCrisis _inspectCrisis;
    private readonly IDistinguishService _distinguishService;

    public ClashService(ISqlSugarRepository repository, IClashHelperService helperService, ICustomCacheHelper cacheHelper,
        IClashCrisisTips crisisTips, IClashInspectCrisis inspectCrisis, IDistinguishService distinguishService)
    {
        _db = repository.Context;
        // The context taken from the repository is switched to the clash database for this
        // service.
        _db.ChangeDatabase("clash");
        _helperService = helperService;
        _cacheHelper = cacheHelper;
        _crisisTips = crisisTips;
        _inspectCrisis = inspectCrisis;
        _distinguishService = distinguishService;
    }


    public async Task<AnalysisClashResponse> AnalysisCaseClash(AnalysisClashRequest info)
    {
        info.PatientAge = await _helperService.AgeMultiUnitAsync(info.PatientAge);
        // Replacement runs before cleaning, and both run before TitleSplit, so sections are cut
        // from the normalized text.
        info.CaseText = await _helperService.CaseTextReplaceAsync(info.CaseText);
        info.CaseText = await _helperService.CaseTextCleanAsync(info.CaseText);
        var (caseTitleList, caseText) = await _helperService.TitleSplitAsync(info.CaseText, _cacheHelper.titleNameList);
        var clashTipsList = new List<ClashTips>();//全量碰撞结果集

        #region 模型分析

        WarningTipsModel warningTips = new WarningTipsModel();
        List<DruClashTips> druClashTips = new List<DruClashTips>();

        //5.请输入检验信息
        List<AnalysisLab> labList = await _helperService.AnalysisLabAsync(caseText);
        //6.请输入检查信息
        List<AnalysisChk> chkList = await _helperService.AnalysisChkAsync(caseText);
        //7.请输入药物类型
        var (tPupDruList, temporaryPupText) = await _helperService.AnalysisDruAsync(caseText);//药物实体列表
        //8.请输入操作信息
        var (tPupFmuList, temporaryPup) = await _helperService.AnalysisFmuAsync(temporaryPupText);//手术治疗实体列表
        // Drug extraction returns text that operation extraction takes in, and the text left after
        // both replaces caseText. The early-warning steps below therefore read this reduced text,
        // while labs and examinations were read before it.
        caseText = temporaryPup;

        //9.门诊/急诊病历分析模型
        var analysisRequest = new AnalysisOutpatientDepartmentCaseRequest()
        {
            CaseText = info.CaseText,
            Gender = info.Gender,
            IsPregnant = info.IsPregnant,
            PatientAge = info.PatientAge,
            VitalSignsValueModel = info.VitalSignsValueModel.Adapt<PatientVitalSignsDto>()
        };
        // The case analysis gets the cleaned full text, not the section-split text.
        var analysisResult = await Task.Run(() =>
                     {
                         return _distinguishService.AnalysisOutpatientDepartmentCase(analysisRequest);
                     });
        // Gender-conflict symptoms join the positive symptoms, so they reach the judgment and
        // vital-sign clashes and the returned PositiveSym.
        analysisResult.PositiveSym.AddRange(analysisResult.GenderClashSym);

        #endregion

        //1.请输入病历及年龄进行早预警智能碰撞
        var (vitalSignsCrisis, isChildren) =
            await _crisisTips.AnalysisVitalSignsCrisisAsync(
                string.Join(',', caseTitleList.Where(e =>
                        e.Contains("现病史:") || e.Contains("体格检查:") || e.Contains("查体:") || e.Contains("专科检查:") || e.Contains("专科体检:") || e.Contains("体检:"))
                .ToList()), info.PatientAge, info.VitalSignsTextModel);
        // isChildren, returned by the vital-sign analysis, picks the child or the adult
        // early-warning rules.
        if (isChildren)
        {
            warningTips = await _crisisTips.GetEarlyWarningChildrenAsync(vitalSignsCrisis, caseText);
        }
        else
        {
            warningTips = await _crisisTips.GetEarlyWarningAdultAsync(vitalSignsCrisis, caseText);
        }

        // Only the present-illness and examination sections, joined with commas, are scanned,
        // using the same title filter as the early-warning call. Gender 1 is treated there as
        // male.
        var clashInspectCrisis = await _inspectCrisis.AnalysisMedicalExaminationAsync(
            string.Join(',', caseTitleList.Where(e => e.Contains("现病史:") || e.Contains("体格检查:") || e.Contains("查体:") || e.Contains("专科检查:") || e.Contains("专科体检:") || e.Contains("体检:")).ToList()
            ), info.PatientAge, info.Gender);
        clashTipsList.AddRange(clashInspectCrisis);

        //2.使用数据库录入生命体征跟随填入的字段判断
        var digitalClash = await _helperService.AnalysisVitalSignsCrisisAsync(info.PatientAge, info.VitalSignsValueModel);
        clashTipsList.AddRange(digitalClash);

        //3.判断录入项跟年龄性别,诊断跟症状碰撞集
        var judgmentClash = await _helperService.JudgmentClashAsync(info.PatientAge, info.Gender == 2 ? "女" : "男", caseTitleList,
            analysisResult, labList, chkList, tPupDruList);
        clashTipsList.AddRange(judgmentClash);

        //4.生命体征数值自主碰撞
        var vitalSignsClash = await _helperService.VitalSignsClashAsync(analysisResult);
        // This is the last source added; the mutex pass that follows receives the complete list
        // together with the analysis result.
        clashTipsList.AddRange(vitalSignsClash);
        //预警项跟排除项互斥  
        await _helperService.AnalysisSymMutexAsync(clashTipsList, analysisResult);


        // druClashTips is returned as the empty list created above. TopList and WopList are not
        // set here, so they keep the empty lists the response constructor makes.
        return new AnalysisClashResponse()
        {
            ClashTipsList = clashTipsList,
            WarningTips = warningTips,
            DruClashTips = druClashTips,
            PositiveSym = analysisResult.PositiveSym.Adapt<List<AnalysisSym>>(),
            NegativeSym = analysisResult.NegativeSym.Adapt<List<AnalysisSym>>(),
            PositiveIll = analysisResult.PositiveIll.Adapt<List<AnalysisIll>>(),
            LabList = labList,
            ChkList = chkList,
            DruList = tPupDruList,
            FmuList = tPupFmuList
        };
    }
    /// <summary>
    /// Runs synchronously and returns a completed task. Name, age and sex given in the request win;
    /// empty ones are filled from the 基本信息 section, and only when that section exists.
    /// </summary>
    public async Task<CaseFormatStandardResponse> CaseFormatStandard(CaseFormatStandardRequest info)
    {
        //病历智能碰撞时段分割
        info.CaseText = _helperService.CaseTextReplace(info.CaseText);
        var (caseTitleList, caseText) = _helperService.TitleSplit(info.CaseText, _cacheHelper.titleNameList);
        var baseText = caseTitleList.FirstOrDefault(e => e.Contains("基本信息"));
        if (baseText != null)
        {
            info.Name = info.Name.Length > 0 ? info.Name : _helperService.CaseGetPatientName(baseText);
            info.Age = info.Age.Length > 0 ? info.Age : _helperService.CaseGetPatientAge(baseText);
            info.Sex = info.Sex.Length > 0 ? info.Sex : _helperService.CaseGetPatientSex(baseText);
        }

        var tipsList = new List<string>();
        var tempJudge = _helperService.AgeTipsStandard(info.Age);
        // The helpers return an empty string when there is nothing to report, so only non-empty
        // results become tips.
        if (tempJudge.Length > 0)
        {
            tipsList.Add(tempJudge);
        }

        string temp;
        string judgment;

        foreach (var item in caseTitleList)
        {
            // Spaces, full-width spaces, tabs and newlines are removed before the section is split
            // on half- and full-width punctuation for the date-order check.
            temp = item.Trim().Replace(" ", "").Replace("　", "").Replace("\n\t", "").Replace("\n", "").Replace("\t", "");
            //日期先后顺序
            judgment = _helperService.DateOrderStandard(temp.Split(new char[] { ',', '，', ';', '；', '。', ':', '：' }));
            if (judgment.Length > 0)
            {
                tipsList.Add(judgment);
            }

            //主诉模块跟时间碰撞
            if (temp.Contains("主诉:"))
            {
                tipsList.AddRange(_helperService.ChiefComplaintStandard(temp));
            }
            //诊断格式话
            if (temp.Contains("诊断:"))
            {
                tipsList.AddRange(_helperService.DiagnoseStandard(temp));
            }
        }

        //缺少的关键字段
        judgment = _helperService.CaseMissingTitle(caseTitleList);
        if (judgment.Length > 0)
        {
            tipsList.Add(judgment);
        }

        judgment = _helperService.VitalSignsMissing(caseTitleList);
        if (judgment.Length > 0)
        {
            tipsList.Add(judgment);
        }

        // CaseText is the text returned by TitleSplit, not the request text.
        return await Task.FromResult(new CaseFormatStandardResponse()
        {
            CaseText = caseText,
            Name = info.Name,
            Age = info.Age,
            Sex = info.Sex,
            TipsList = tipsList
        });
    }
}
