/*
 * Finds lab and examination values in a case text that fall outside a critical range, using
 * Clash_Inspect rows read from the clash connection. Candidate rows are those whose entry name, or
 * both halves of an A/B entry, occur anywhere in the text. The text is then cut into sentences and
 * comma fragments, and each fragment is checked against every candidate in turn. A candidate
 * passes optional condition, age and unit filters, its number is read from between the entry name
 * and the unit, and a tip is raised when that number lies below CrisisMin or above CrisisMax. Each
 * Id yields at most one tip per call.
 */
using System.Text.RegularExpressions;
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Zalvirio.Clash.Application.Helper.CommonHelper;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DependencyInjection;
using SqlSugar;

namespace Zalvirio.Clash.Application.Controller.Clash.Services;

public class ClashInspectCrisis : IClashInspectCrisis, ITransient, IPrivateDependency
{
    private readonly ISqlSugarClient _clash;
    private readonly ICustomCacheHelper _cacheHelper;
    private readonly IClashHelperService _helperService;
    private readonly ICustomCommonHelper _commonHelper;

    public ClashInspectCrisis(ISqlSugarClient db, ICustomCacheHelper cacheHelper, IClashHelperService helperService,
        ICustomCommonHelper commonHelper)
    {
        // Queries run on the tenant connection named clash, not on the injected client's default
        // connection.
        _clash = db.AsTenant().GetConnection("clash");
        _cacheHelper = cacheHelper;
        _helperService = helperService;
        _commonHelper = commonHelper;
    }

    /// <summary>
    /// 分析病历检验检查危急值
    /// </summary>
    /// <param name="caseText"></param>
    /// <param name="age"></param>
    /// <param name="gender"></param>
    /// <returns></returns>
    public List<ClashTips> AnalysisMedicalExamination(string caseText, string age, int gender)
    {
        var clashTipsList = new List<ClashTips>();
        // Rows marked for the other sex are dropped: gender 1 drops rows whose Sex is 女, and any
        // other value drops rows whose Sex is 男.
        var shielded = gender == 1 ? "女" : "男";
        //获取检查检验危急值知识库
        var clashInspect = _clash.Queryable<Clash_Inspect>().Where(e => e.Sex != shielded).ToList();
        var lstValues = _cacheHelper.GetValue<List<string>>(_cacheHelper.CacheDis_Fdb).ToList();
        caseText = _helperService.CaseTextReplace(caseText);

        // An A/B entry can be added twice, once by its literal text and once by its halves;
        // lstInspect below keeps that from producing two tips.
        var tempTestData = clashInspect.Where(e => caseText.Contains(e.AnalysisEntry)).ToList();
        clashInspect.Where(e => e.AnalysisEntry.Contains("/")).ToList().ForEach(e =>
        {
            var analysisEntryArray = e.AnalysisEntry.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (analysisEntryArray.Length == 2 && caseText.Contains(analysisEntryArray[0]) &&
                caseText.Contains(analysisEntryArray[1]))
            {
                tempTestData.Add(e);
            }
        });

        // The sentence is kept in currentCaseText because an A/B entry may name its first half
        // earlier in the sentence than the fragment that holds the value.
        var caseArray = caseText.Split(new char[] { '。', '?', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
        string result = "";
        string resultValue = "";
        string resultChoice = "";
        string currentCaseText = "";
        string currentCountText = "";
        List<int> lstInspect = new List<int>();
        for (var j = 0; j < caseArray.Length; j++)
        {
            currentCaseText = caseArray[j];
            var txtArray = caseArray[j].Split(new char[] { ',', '、' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < txtArray.Length; i++)
            {
                var hit = false;
                //原文 如: LDH: 1442 U/L,
                currentCountText = txtArray[i];
                // Writing *10, x10 and X10 as ×10 lets the power-of-ten branch below find them
                // however they were typed; the raw fragment stays in currentCountText for the
                // tip's OriginalText.
                var captureArray = txtArray[i].Replace("*10", "×10").Replace("x10", "×10").Replace("X10", "×10");

                result = captureArray;

                foreach (var item in tempTestData)
                {
                    resultValue = "";
                    // Until a row hits in this fragment, each row starts from the fresh text,
                    // which undoes any A/B removal made by a row that failed. After a hit, later
                    // rows see the text with the matched parts removed, so one value is not read
                    // twice.
                    if (!hit)
                    {
                        result = captureArray;
                    }

                    if (item.AnalysisEntry.Contains("/"))
                    {
                        var analysisEntryArray =
                            item.AnalysisEntry.Split("/", StringSplitOptions.RemoveEmptyEntries);
                        if (analysisEntryArray.Length < 2 || !currentCaseText.Contains(analysisEntryArray[0]) ||
                            !result.Contains(analysisEntryArray[1]))
                        {
                            continue;
                        }

                        if (analysisEntryArray.Length == 2)
                        {
                            // The name found later in the sentence is taken as the one just before
                            // the number. For entry A/B and the sentence A: 1, B 5 U/L, B comes
                            // later, so the value is read after B.
                            if (currentCaseText.IndexOf(analysisEntryArray[1]) > currentCaseText.IndexOf(analysisEntryArray[0]))
                            {
                                resultChoice = analysisEntryArray[1];
                            }
                            else
                            {
                                resultChoice = analysisEntryArray[0];
                            }
                        }
                    }
                    else
                    {
                        if (!result.Contains(item.AnalysisEntry))
                        {
                            continue;
                        }
                        else if(result.Contains(item.AnalysisEntry))
                        {
                            resultChoice = item.AnalysisEntry;
                        }
                    }

                    //附带条件且本行不存在条件则跳过
                    if (!(string.IsNullOrEmpty(item.Additional) || caseText.Contains(item.Additional)))
                    {
                        continue;
                    }

                    // AdditionalValue is read as "min,max,terminator": in some sentence containing
                    // Additional, the first number between Additional and the terminator must lie
                    // between min and max, inclusive. Other shapes skip this check.
                    if (item.Additional?.Length > 0 && item.AdditionalValue?.Length > 0)
                    {
                        string[] choice = item.AdditionalValue.Split(",", StringSplitOptions.RemoveEmptyEntries);
                        if (choice.Length == 3)
                        {
                            bool missed = true;
                            foreach (var entry in
                                     caseArray.Where(e => e.Contains(item.Additional)).ToList())
                            {
                                if (entry.Contains(choice[2]))
                                {
                                    var subVal = _helperService.SplitFrontNumber(_commonHelper.SplitCentralSection(entry, item.Additional, choice[2]));
                                    if (subVal.Length > 0 && Convert.ToDouble(choice[0]) <= Convert.ToDouble(subVal) &&
                                        Convert.ToDouble(choice[1]) >= Convert.ToDouble(subVal))
                                    {
                                        missed = false;
                                        break;
                                    }
                                }
                            }

                            if (missed)
                            {
                                continue;
                            }
                        }
                    }

                    var tempTips = new ClashTips();
                    tempTips.ShowType = 1;
                    tempTips.ClashList.Add(new ClashTipsHelp { Id = item.Id, Name = item.Name, OriginalText = currentCountText });

                    var arrAge = new string[3];
                    // Age rule min,max,unit; a rule with fewer than three parts rejects the row.
                    // For rule 18,60,岁 and age 45岁, the digits give 45, the unit is present and 18
                    // ≤ 45 ≤ 60, so the row goes on.
                    if (item.Age?.Length > 0)
                    {
                        arrAge = item.Age.Split(',', StringSplitOptions.RemoveEmptyEntries);
                        if (arrAge.Length < 3)
                        {
                            continue;
                        }

                        string reAge = Regex.Replace(age, "[^0-9]+", "");
                        if (reAge.Length == 0 || !age.Contains(arrAge[2]) || (Convert.ToInt32(reAge) < Convert.ToInt32(arrAge[0]) ||
                                                                              Convert.ToInt32(reAge) > Convert.ToInt32(arrAge[1])))
                        {
                            continue;
                        }
                    }

                    // A row with no Unit never yields a tip, because resultValue stays empty and
                    // the range check below skips it.
                    if (!string.IsNullOrEmpty(item.Unit))
                    {
                        if (!result.Contains(item.Unit) && !result.Contains("10"))
                        {
                            continue;
                        }

                        if (result.Contains(item.Unit))
                        {
                            resultValue = _helperService.SplitFrontNumber(_commonHelper.SplitCentralSection(result, resultChoice, item.Unit));
                        }
                        else if (result.Contains("×10") && item.Unit.Contains("10^"))
                        {
                            var currentStr = "";
                            var oldCurrentIndex = result.IndexOf("×10");
                            if (result.Length - oldCurrentIndex >= 3)
                            {
                                currentStr = Regex.Replace(result.Substring(oldCurrentIndex, 3), "[^0-9]+", "");
                            }
                            else if (result.Length - oldCurrentIndex > 0)
                            {
                                currentStr = Regex.Replace(result.Substring(oldCurrentIndex, result.Length - oldCurrentIndex),
                                    "[^0-9]+", "");
                            }

                            if (currentStr != item.Unit.Substring(0, 2))
                            {
                                continue;
                            }

                            resultValue = Regex.Replace(_commonHelper.SplitCentralSection(result, resultChoice, "×10"), "[^0-9.]+", "");
                        }
                    }

                    // Once the number is read, removing the second half of an "A/B" entry stops the
                    // same name from matching a following row in this fragment.
                    if (item.AnalysisEntry.Split("/", StringSplitOptions.RemoveEmptyEntries) is { Length: 2 } pair)
                    {
                        result = result.Replace(pair[1], "");
                    }

                    //校正单位后没文本跳过
                    if (resultValue.Length <= 0 || !(item.CrisisMin > -1) ||
                        !(item.CrisisMax > -1) ||
                        !(item.CrisisMin > Convert.ToDouble(resultValue)) &&
                        !(item.CrisisMax < Convert.ToDouble(resultValue)))
                    {
                        continue;
                    }

                    // hit is set even for an Id already reported, so the fragment text is not
                    // reset for the rows that follow.
                    hit = true;
                    if (lstInspect.Contains(item.Id))
                    {
                        continue;
                    }

                    tempTips.TipsText = item.CrisisTips;

                    clashTipsList.Add(tempTips);
                    lstInspect.Add(item.Id);
                    // Cutting the span from the entry name through its unit keeps later rows from
                    // reading the same value. When the literal A/B name is not in the fragment,
                    // analysisIndex is -1 and nothing is cut here.
                    var analysisIndex = result.IndexOf(item.AnalysisEntry);
                    var unitIndex = -1;
                    if (!string.IsNullOrEmpty(item.Unit))
                    {
                        unitIndex = result.IndexOf(item.Unit, Math.Max(analysisIndex, 0));
                    }

                    if (analysisIndex > -1 && unitIndex > -1)
                    {
                        var str = result.Substring(analysisIndex, unitIndex + item.Unit.Length - analysisIndex);
                        result = result.Replace(str, "");
                    }
                }
            }
        }

        return clashTipsList;
    }

    /// <summary>
    /// Wraps the synchronous analysis in a completed task; the work runs on the caller's thread
    /// before the task is returned.
    /// </summary>
    public async Task<List<ClashTips>> AnalysisMedicalExaminationAsync(string caseText, string age, int gender)
    {
        return await Task.FromResult(AnalysisMedicalExamination(caseText, age, gender));
    }
}
