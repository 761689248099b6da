using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Zalvirio.Analysis.Application.Controller.Distinguish.Response;
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper;
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Zalvirio.Clash.Core;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.Clash.Services;

/// <summary>
/// 病案核验Service
/// </summary>
public class ClashHelperService : ITransient, IPrivateDependency, IClashHelperService
{
    public List<int> keyno_list { get; private set; } = new List<int> { 275, 458, 3, 7951, 85, 920 };

    private readonly ISqlSugarClient _clash;
    /// <summary>
    /// Every dictionary used below (clean symbols, synonyms, lab, check, drug, procedure, TCM, rule
    /// tables, fact labels) is read through this helper inside the method that needs it; nothing
    /// from it is kept in fields between calls.
    /// </summary>
    private readonly ICustomCacheHelper _cacheHelper;
    public ClashHelperService(ISqlSugarClient db, ICustomCacheHelper cacheHelper)
    {
        _clash = db.AsTenant().GetConnection("clash");
        _cacheHelper = cacheHelper;
    }

    #region 病案相关服务
    /// <summary>
    /// 转换年龄
    /// </summary>
    /// <param name="age"></param>
    /// <returns></returns>
    public double VitalSignsAgeConvert(string age)
    {
        // Maps a written age to years as a double. Its only use in this class is the "above 14"
        // test in GetVitalSignsCrisis.
        if (!age.Equals(""))
        {
            if (age.Contains("岁"))
            {
                // 岁 keeps every digit in the text, so 25岁 gives 25.
                string tempStr = Regex.Replace(age, "[^0-9]+", "");
                if (!tempStr.Equals(""))
                {
                    return Convert.ToDouble(tempStr);
                }
            }
            else if (age.Contains("月"))
            {
                string tempStr = Regex.Replace(age, "[^0-9]+", "");
                if (!tempStr.Equals(""))
                {
                    // Months become a fraction by writing the digits after a decimal point, not by
                    // dividing by 12: 11月 gives 0.11 and 3月 gives 0.03, where the extra 0 keeps a
                    // single digit from reading as tenths. Any "0." value is below 1, so a month
                    // age never reaches the adult heart-rate and blood-pressure limits.
                    if (Convert.ToInt32(tempStr) > 9)
                    {
                        return Convert.ToDouble("0." + tempStr);
                    }
                    else
                    {
                        return Convert.ToDouble("0.0" + tempStr);
                    }
                }
            }
            else if (age.Contains("天") || age.Contains("周"))
            {
                // Any age in days or weeks counts as 0.01 years, whatever the number.
                return 0.01;
            }
        }
        // Empty input, text with no digits, or a unit other than 岁/月/周/天 falls back to 18. An
        // unknown age is therefore treated as an adult by the vital-sign thresholds.
        return 18;
    }

    /// <summary>
    /// 病案内容处理
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public string CaseTextReplace(string caseText)
    {
        // The first pass maps full-width punctuation to ASCII, drops quotes, and swaps both micro
        // signs (Greek μ and µ) for the placeholder Special. Angle brackets go the other way, to
        // full-width ＜ and ＞, so a tag such as <br/> no longer appears as written.
        caseText = caseText.Replace("，", ",")
                           .Replace("μ", "Special")
                           .Replace("（", "(")
                           .Replace("）", ")")
                           .Replace("：", ":")
                           .Replace("／", "/")
                           .Replace("％", "%")
                           .Replace("“", "")
                           .Replace("”", "")
                           .Replace("\"", "")
                           .Replace("'", "")
                           .Replace("．", ".")
                           .Replace("＋", "+")
                           .Replace("<", "＜")
                           .Replace(">", "＞")
                           .Replace("µ", "Special");
        // ToUpper would turn µ into a capital Greek letter, so the placeholder passes through it
        // as SPECIAL and the next line turns it back into µ; both micro forms therefore come out
        // as µ. The other replacements split compound terms so each part can be matched alone,
        // e.g. 肩颈 becomes 肩部颈部 and 大小便失禁 becomes 大便失禁小便失禁.
        caseText = caseText.ToUpper().Replace("肩颈", "肩部颈部").Replace("颈肩", "颈部肩部")
            .Replace("肿痛", ".肿大痛").Replace("大小便失禁", "大便失禁小便失禁")
            .Replace("实验", "试验").Replace("髪", "发");
        return caseText.Replace("SPECIAL", "µ");
    }
    /// <summary>
    /// 异步 病案内容处理
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public async Task<string> CaseTextReplaceAsync(string caseText)
    {
        // Runs the synchronous method on the calling thread and wraps the result in an already
        // completed task; the other Async methods here follow the same pattern.
        return await Task.FromResult(CaseTextReplace(caseText));
    }

    /// <summary>
    /// 分割最前面的数字
    /// </summary>
    /// <param name="original"></param>
    /// <returns></returns>
    public string SplitFrontNumber(string original)
    {
        // Returns the first run of digits, with at most one decimal point, found anywhere in the
        // text. The run starts at the first digit or point. Characters before it are skipped, and
        // after it has started the first other character or a second point ends it. Example:
        // abc12.5.3x gives 12.5. Text with no digit or point gives an empty string.
        int i = 0;
        bool point = false;
        bool tag = false;
        string result = "";
        for (int j = 0; j < original.Length; j++)
        {
            // int.TryParse on a single character succeeds only for a digit (a sign alone fails),
            // so this branch takes anything other than 0-9 and '.'.
            if (!int.TryParse(original[j].ToString(), out i) && original[j].ToString() != ".")
            {
                if (tag)
                {
                    break;
                }
                else
                {
                    continue;
                }
            }
            if (original[j].ToString() == ".")
            {
                if (point)
                {
                    break;
                }
                point = true;
            }
            result += original[j];
            tag = true;
        }
        return result;
    }

    /// <summary>
    /// 完善病案中的必要分割标题
    /// </summary>
    /// <param name="caseText"></param>
    /// <param name="titleNameList"></param>
    public string CaseTitlePerfect(string caseText, List<string> titleNameList)
    {
        string tempStr;
        // Makes sure each heading in titleNameList is followed by ':' where TitleSplit will cut.
        // At most one colon is inserted per heading: the loop walks that heading's occurrences and
        // stops at the first one that qualifies.
        foreach (var titleName in titleNameList)
        {
            // When the text holds 望闻问切(舌/脉), the bare heading 望闻问切 is skipped so no colon lands
            // before (舌/脉).
            if (caseText.Contains("望闻问切(舌/脉)") && titleName == ("望闻问切")) continue;
            tempStr = caseText;
            // Offset into caseText just past the occurrence being examined. tempStr is always the
            // tail of caseText that starts at the previous offset, so adding the index within
            // tempStr keeps this offset in caseText coordinates.
            int titleStartIndex = 0;
            while (true)
            {
                // The presence test ignores spaces, but the position comes from the raw text, so a
                // heading written with spaces (not found there) is left as written. An occurrence
                // is handled only if it is not at the very end and is not already followed by ":".
                if (tempStr.Replace("  ", "")
                        .Replace(" ", "")
                        .Replace("　　", "")
                        .Trim().Contains(titleName)
                    && tempStr.IndexOf(titleName) > -1
                    && tempStr.IndexOf(titleName) + titleName.Length !=
                    tempStr.Length
                    && tempStr.Substring(tempStr.IndexOf(titleName) + titleName.Length, 1) !=
                    ":")
                {
                    titleStartIndex += tempStr.IndexOf(titleName) + titleName.Length;
                    // An occurrence qualifies if it starts a line or is closed by 】 or ]. Starting
                    // a line means a \r\n within the 4 characters before it, or a \n within 3, and
                    // this is tested only when the heading sits beyond index 4. Example:
                    // …\n现病史反复咳嗽 becomes …\n现病史:反复咳嗽, and 【主诉】 becomes 【主诉:】, which TitleSplit
                    // then folds to 主诉:.
                    if ((tempStr.IndexOf(titleName) > 4 &&
                            (tempStr
                                 .Substring(tempStr.IndexOf(titleName) - 4,
                                     4).Contains(
                                     "\r\n")
                             || tempStr
                                 .Substring(tempStr.IndexOf(titleName) - 3,
                                     3).Contains("\n")))
                        || titleName.Length <
                        tempStr.Length
                        && (tempStr.Substring(tempStr.IndexOf(titleName) + titleName.Length,
                            1) == "】"
                            || tempStr.Substring(
                                tempStr.IndexOf(titleName) +
                                titleName.Length, 1) ==
                            "]"))
                    {
                        caseText = caseText.Substring(0, titleStartIndex) + ":" +
                                   caseText.Substring(titleStartIndex,
                                       caseText.Length - titleStartIndex
                                   );
                        break;
                    }

                    // 主诉 needs no line break or bracket: its first occurrence not already followed
                    // by ':' gets one, so 主诉咳嗽3天 becomes 主诉:咳嗽3天.
                    if (titleName == "主诉")
                    {
                        caseText = caseText.Substring(0, titleStartIndex) + ":" +
                                   caseText.Substring(titleStartIndex,
                                       caseText.Length - titleStartIndex
                                   );
                        break;
                    }
                    // Otherwise move past this occurrence and test the next one in the remaining
                    // text.
                    tempStr = tempStr.Substring(tempStr.IndexOf(titleName) + titleName.Length,
                        tempStr.Length - tempStr.IndexOf(titleName) - titleName.Length);
                }
                else
                {
                    break;
                }
            }
        }
        return caseText;
    }

    /// <summary>
    /// 拆分标题
    /// </summary>
    /// <param name="caseText"></param>
    /// <param name="titleNameList"></param>
    public (List<string> titleList, string caseText) TitleSplit(string caseText, List<string> titleNameList)
    {
        // Splits a record into one string per section, each starting with its heading and ':'.
        // CaseTitlePerfect first completes the headings. Full-width colons and bracketed forms are
        // then folded to a plain 'heading:' so the IndexOf searches below only need one spelling.
        caseText = CaseTitlePerfect(caseText, titleNameList);
        titleNameList.ForEach(e =>
            caseText = caseText.Replace(e + "：", e + ":")
                               .Replace("【" + e + ":】", e + ":")
                               .Replace("[" + e + ":]", e + ":"));
        // The list starts with the whole text and grows as pieces are cut. count is refreshed
        // after every change so the for loop also reaches pieces appended during the loop.
        List<string> caseTextAry = new List<string> { caseText };
        int count = caseTextAry.Count;
        int Tag = 0;
        for (int i = 0; i < count; i++)
        {
            //处理基本信息
            if (i == 0)
            {
                // The first piece also gets spaced and bracketed forms of 主诉 folded, so the text
                // in front of it can be cut off as basic information.
                caseTextAry[i] = caseTextAry[i].Replace("主诉：", "主诉:")
                    .Replace("主 诉:", "主诉:")
                    .Replace("主  诉:", "主诉:")
                    .Replace("【主诉:】", "主诉:");
                if (caseTextAry[i].Contains("主诉:"))
                {
                    int index = caseTextAry[i].IndexOf("主诉:");
                    // Text before 主诉: becomes its own piece under the label 基本信息:, and the rest,
                    // starting at 主诉:, is appended; removing the original leaves [基本信息…, 主诉…]. Tag
                    // makes this pass skip the heading split below, and index 1 is handled on the
                    // next pass.
                    if (index > 0)
                    {
                        var strOne = caseTextAry[i].Substring(0, index);
                        var strTwo = caseTextAry[i].Substring(index, caseTextAry[i].Length - index);
                        caseTextAry.Add("基本信息:" + strOne);
                        caseTextAry.Add(strTwo);
                        caseTextAry.Remove(caseTextAry[i]);
                        count = caseTextAry.Count;
                        Tag++;
                    }
                    else
                    {
                        // When the record begins with 主诉:, the whole text is appended and slot 0
                        // becomes the bare label 患者信息:. That label holds no further heading, so it
                        // is never cut.
                        caseTextAry.Add(caseTextAry[i]);
                        caseTextAry[0] = "患者信息:";
                        count = caseTextAry.Count;
                    }
                }
            }
            //处理诊断问题
            if (Tag > 0)
            {
                Tag = 0;
                continue;
            }
            // Finds the earliest 'heading:' at position 1 or later in the piece. Position 0 is
            // skipped because it is the piece's own heading.
            int ills = 0;
            foreach (var titleName in titleNameList)
            {
                // A piece holding 初步诊断: is not cut at the 诊断: inside it.
                if (caseTextAry[i].Contains("初步诊断:") && titleName.Equals("诊断")) continue;
                int templs = caseTextAry[i].IndexOf(titleName + ":");
                if (templs < 1) continue;
                if (ills == 0)
                {
                    ills = templs;
                }
                else if (ills > templs)
                {
                    ills = templs;
                }
            }
            // No further heading, so this piece is final.
            if (ills == 0) continue;
            // The piece is cut at the earliest heading. The head part now holds a single section,
            // and the tail is appended after it for the loop to cut again. Example: 主诉:咳嗽3天现病史:…
            // becomes 主诉:咳嗽3天 and 现病史:…. The piece being cut is always the last one in the list,
            // so the pieces stay in text order.
            var strTwos = caseTextAry[i].Substring(0, ills);
            var strThrees = caseTextAry[i]
                .Substring(ills, caseTextAry[i].Length - ills);
            caseTextAry.Remove(caseTextAry[i]);
            caseTextAry.Add(strTwos);
            caseTextAry.Add(strThrees);
            count = caseTextAry.Count;
        }
        // Returns the pieces and the heading-normalised text. The 主诉 spacing folds above are
        // applied only to the pieces, not to the returned text.
        return (caseTextAry, caseText);
    }

    /// <summary>
    /// 异步 拆分标题
    /// </summary>
    /// <param name="caseText"></param>
    /// <param name="titleNameList"></param>
    public async Task<(List<string> titleList, string caseText)> TitleSplitAsync(string caseText, List<string> titleNameList)
    {
        return await Task.FromResult(TitleSplit(caseText, titleNameList));
    }

    /// <summary>
    /// 处理病案中的无关字符串
    /// </summary>
    /// <returns></returns>
    public string CaseTextClean(string caseText)
    {
        // Deletes every string in the cached clean-symbol list from the text, in list order. An
        // empty list returns the text unchanged.
        List<string> cleanSym = _cacheHelper.GetValue<List<string>>(_cacheHelper.CacheCleanSym).ToList();
        foreach (var symItem in cleanSym)
        {
            caseText = caseText.Replace(symItem, "");
        }
        return caseText;
    }
    /// <summary>
    /// 异步 处理病案中的无关字符串
    /// </summary>
    /// <returns></returns>
    public async Task<string> CaseTextCleanAsync(string caseText)
    {
        return await Task.FromResult(CaseTextClean(caseText));
    }

    /// <summary>
    /// 获取病人姓名
    /// </summary>
    /// <param name="caseText"></param>
    public string CaseGetPatientName(string caseText)
    {
        // Reads the characters after the first 姓名. Colons and spaces are dropped. Once at least
        // one character has been kept, any listed separator ends the name: space forms, line
        // breaks, tab, comma, full stop or semicolon. Example: 姓名: XY，性别 gives XY. With no 姓名 the
        // result is empty, and with no separator the rest of the text is taken.
        string tempName = "";
        if (caseText.Contains("姓名"))
        {
            var tempStr = caseText.Substring(caseText.IndexOf("姓名") + 2,
                caseText.Count() - caseText.IndexOf("姓名") - 2);
            for (int i = 0; i < tempStr.Length; i++)
            {
                var tempStr2 = tempStr[i].ToString();
                if (!tempName.Equals(" ") && !tempName.Equals("") &&
                    (tempStr2.Equals("\u00A0")
                     || tempStr2.Equals(" ") || tempStr2.Equals("\r") ||
                     tempStr2.Equals("\n") || tempStr2.Equals("\u3000") ||
                     tempStr2.Equals("\t") || tempStr2.Equals(",") ||
                     tempStr2.Equals("，") || tempStr2.Equals("。") ||
                     tempStr2.Equals(";") || tempStr2.Equals("；")))
                {
                    break;
                }

                if (!tempStr2.Equals(":") && !tempStr2.Equals("：") &&
                    !tempStr2.Equals(" ") && !tempStr2.Equals("") &&
                    !tempStr2.Equals(""))
                {
                    tempName += tempStr2;
                }
            }
        }
        return tempName;
    }

    /// <summary>
    /// 获取病人年龄
    /// </summary>
    /// <param name="caseText"></param>
    public string CaseGetPatientAge(string caseText)
    {
        string tempAge = "";
        if (caseText.Contains("年龄"))
        {
            var tempStr = caseText.Substring(caseText.IndexOf("年龄") + 2,
                caseText.Length - caseText.IndexOf("年龄") - 2);
            // Looks only at the text after the first 年龄 and picks whichever of 岁, 月, 周 and 天
            // appears first; ageYIndex holds its position and ageCompany its unit. Example:
            // 年龄:1岁2月 keeps 岁. 年龄:2月 has no 岁, so 月 is taken.
            var ageYIndex = tempStr.IndexOf("岁");
            var ageMIndex = tempStr.IndexOf("月");
            string ageCompany = "岁";
            if (ageYIndex < 0 || (ageMIndex > 0 && ageMIndex < ageYIndex))
            {
                ageYIndex = ageMIndex;
                ageCompany = "月";
            }

            ageMIndex = tempStr.IndexOf("周");
            if (ageYIndex < 0 || (ageMIndex > 0 && ageMIndex < ageYIndex))
            {
                ageYIndex = ageMIndex;
                ageCompany = "周";
            }

            ageMIndex = tempStr.IndexOf("天");
            if (ageYIndex < 0 || (ageMIndex > 0 && ageMIndex < ageYIndex))
            {
                ageYIndex = ageMIndex;
                ageCompany = "天";
            }

            // Hours or minutes are reported as 1天 when there is no other unit or when they come
            // before the chosen unit. Example: 年龄:5小时 gives 1天.
            if (ageYIndex < 0 && (tempStr.Contains("小时") || tempStr.Contains("分钟")) ||
                ageYIndex > 0 && (tempStr.IndexOf("小时") > 0 && tempStr.IndexOf("小时") < ageYIndex ||
                                  tempStr.IndexOf("分钟") > 0 && tempStr.IndexOf("分钟") < ageYIndex))
            {
                return "1天";
            }

            if (ageYIndex > 0)
            {
                // Keeps only the digits before the unit, so 年龄: 36 岁 gives 36岁. With no digits the
                // result stays empty.
                var tempstr = Regex.Replace(tempStr.Substring(0, ageYIndex), "[^0-9]+", "");
                if (tempstr.Length > 0) tempAge = tempstr + ageCompany;
            }
        }
        return tempAge;
    }

    /// <summary>
    /// 获取病人性别
    /// </summary>
    /// <param name="caseText"></param>
    public string CaseGetPatientSex(string caseText)
    {
        // Tests the whole string, 女 first, so a 女 anywhere wins over a 男 anywhere. Text with
        // neither gives an empty string.
        if (caseText.Contains("女"))
        {
            return "女";
        }

        if (caseText.Contains("男"))
        {
            return "男";
        }

        return "";
    }

    /// <summary>
    /// 年龄多单位处理
    /// </summary>
    /// <param name="age"></param>
    /// <returns></returns>
    public string AgeMultiUnit(string age)
    {
        // Cuts the text after the first unit found, tried in the order 岁, 月, 天: 1岁2月 gives 1岁 and
        // 3月10天 gives 3月. Text with none of these units is returned unchanged.
        if (age.Contains("岁"))
        {
            return age.Substring(0, age.IndexOf("岁") + 1);
        }
        else if (age.Contains("月"))
        {
            return age.Substring(0, age.IndexOf("月") + 1);
        }
        else if (age.Contains("天"))
        {
            return age.Substring(0, age.IndexOf("天") + 1);
        }
        return age;
    }
    /// <summary>
    /// 异步 年龄多单位处理
    /// </summary>
    /// <param name="age"></param>
    /// <returns></returns>
    public async Task<string> AgeMultiUnitAsync(string age)
    {
        return await Task.FromResult(AgeMultiUnit(age));
    }

    /// <summary>
    /// 年龄标准化
    /// </summary>
    /// <param name="age"></param>
    /// <returns></returns>
    public string AgeTipsStandard(string age)
    {
        if (!age.Equals(""))
        {
            // Checks only months and days, and joins every digit in the text into one number. So
            // 13月 gives 年龄范围1-12月 and 0天 gives 年龄范围1-31天. Years, weeks and text without digits
            // give an empty string.
            string tempStr = Regex.Replace(age, "[^0-9]+", "");
            if (!tempStr.Equals(""))
            {
                if (age.Contains("月"))
                {
                    if (Convert.ToInt32(tempStr) > 12 || Convert.ToInt32(tempStr) < 1)
                    {
                        return "年龄范围1-12月";
                    }
                }
                if (age.Contains("天"))
                {
                    if (Convert.ToInt32(tempStr) > 31 || Convert.ToInt32(tempStr) < 1)
                    {
                        return "年龄范围1-31天";
                    }
                }
            }
        }
        return "";
    }

    /// <summary>
    /// 日期标准化
    /// </summary>
    /// <param name="shortSentenceList"></param>
    /// <returns></returns>
    public string DateOrderStandard(string[] shortSentenceList)
    {
        for (int i = 0; i < shortSentenceList.Length; i++)
        {
            // Reports the first sentence that holds 年, 月 and 日 whose first occurrences are out of
            // order, for example when the first 月 comes before the first 年.
            if (shortSentenceList[i].Contains("年") && shortSentenceList[i].Contains("月") &&
                shortSentenceList[i].Contains("日"))
            {
                if (shortSentenceList[i].IndexOf("年") > shortSentenceList[i].IndexOf("月")
                    || shortSentenceList[i].IndexOf("年") > shortSentenceList[i].IndexOf("日")
                    || shortSentenceList[i].IndexOf("月") > shortSentenceList[i].IndexOf("日"))
                {
                    return "日期按“年、月、日”顺序填写";
                }
            }
        }
        return "";
    }
    /// <summary>
    /// 主诉标准化
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<string> ChiefComplaintStandard(string caseText)
    {
        // synList is the Synonyms_Sym list and illList holds the general synonym rows tagged ill.
        // Together they drive the rule that a complaint must not be only a disease name.
        List<Synonyms> synList = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms_Sym).ToList();
        List<Synonyms> illList = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms).Where(e => e.TblName.ToLower() == "ill").ToList();
        List<string> list = new();
        List<string> timeNameList = new() { "年", "月", "周", "日", "天", "D", "小时", "分钟" };
        if (caseText.Contains("数天"))
        {
            list.Add("主诉时间避免使用“数天”这种含糊不清的概念");
        }

        //提示错误纠错
        //时间大于2个
        int timeCount = 0;
        // Counts unit words by deleting the first occurrence of a unit and testing the same unit
        // again (i-- cancels the loop's i++), so every occurrence is counted before the loop moves
        // on. Example: 咳嗽3天，发热2天 counts 2 and passes. Adding 头痛1周 makes 3, and the message is
        // added.
        var tempCaseText = caseText;
        for (int i = 0; i < timeNameList.Count; i++)
        {
            if (tempCaseText.Contains(timeNameList[i]))
            {
                string firstStr = tempCaseText.Substring(0, tempCaseText.IndexOf(timeNameList[i]));
                if (tempCaseText.Length - (tempCaseText.IndexOf(timeNameList[i]) + timeNameList[i].Length) > 0)
                {
                    string lastStr = tempCaseText.Substring(tempCaseText.IndexOf(timeNameList[i]) + timeNameList[i].Length, tempCaseText.Length - (tempCaseText.IndexOf(timeNameList[i]) + timeNameList[i].Length));
                    tempCaseText = firstStr + lastStr;
                }
                else
                {
                    tempCaseText = tempCaseText.Replace(timeNameList[i], "");
                }
                timeCount++;
                //防止 小时 分钟 - 有负面影响 打个洞
                i--;
                if (timeCount > 2)
                {
                    list.Add("主诉一般不超过2个时间");
                    break;
                }
            }
        }

        //主诉时间排序问题
        int yearIndex = caseText.IndexOf("年");
        int monthIndex = caseText.IndexOf("月");
        int weekIndex = caseText.IndexOf("周");
        int dayIndex = caseText.IndexOf("日");
        int tianIndex = caseText.IndexOf("天");
        int xiaoshiIndex = caseText.IndexOf("小时");
        int fenzhongIndex = caseText.IndexOf("分钟");
        // Compares the first position of each unit word and reports when a larger unit comes after
        // a smaller one. Example: 发热2天，咳嗽1月 has 月 after 天, so the message is added. An absent unit
        // (-1) never triggers, and 日 and 天 are not compared with each other.
        if (yearIndex > monthIndex && monthIndex != -1
                                   || (yearIndex > weekIndex && weekIndex != -1)
                                   || (yearIndex > dayIndex && dayIndex != -1)
                                   || (yearIndex > tianIndex && tianIndex != -1)
                                   || (yearIndex > xiaoshiIndex && xiaoshiIndex != -1)
                                   || (yearIndex > fenzhongIndex && fenzhongIndex != -1)
                                   || (monthIndex > weekIndex && weekIndex != -1)
                                   || (monthIndex > dayIndex && dayIndex != -1)
                                   || (monthIndex > tianIndex && tianIndex != -1)
                                   || (monthIndex > xiaoshiIndex && xiaoshiIndex != -1)
                                   || (monthIndex > fenzhongIndex && fenzhongIndex != -1)
                                   || (weekIndex > dayIndex && dayIndex != -1)
                                   || (weekIndex > tianIndex && tianIndex != -1)
                                   || (weekIndex > xiaoshiIndex && xiaoshiIndex != -1)
                                   || (weekIndex > fenzhongIndex && fenzhongIndex != -1)
                                   || (dayIndex > xiaoshiIndex && xiaoshiIndex != -1)
                                   || (dayIndex > fenzhongIndex && fenzhongIndex != -1)
                                   || (tianIndex > xiaoshiIndex && xiaoshiIndex != -1)
                                   || (tianIndex > fenzhongIndex && fenzhongIndex != -1)
                                   || (xiaoshiIndex > fenzhongIndex && fenzhongIndex != -1))
        {
            list.Add("多项主诉应按出现的先后顺序排列");
        }

        //主诉不能是诊断
        if (!synList.Exists(e => caseText.Contains(e.TblCName))
            && illList.Exists(e => caseText.Contains(e.TblCName)))
        {
            // Reached only when no Synonyms_Sym name appears in the text and at least one ill name
            // does.
            list.Add("主诉不用诊断用语，不能用病名代症状。");
        }

        //主诉全部阳性
        if (_cacheHelper.GetValue<List<string>>(_cacheHelper.CacheDis_Fdb).Where(e => caseText.Contains(e)).ToList().Count > 0)//全部阳性
        {
            // Any fact label from the Dis_Fdb list found in the text gives this message and skips
            // the length check below.
            list.Add("主诉中默认全部阳性要素");
        }
        else if (caseText.Replace("<br/>", "").Length - 3 > 20)
        {
            // The length test runs twice: first on the raw text, then after dropping commas and
            // full stops, and only the second result is reported. Example: 24 characters left
            // after that removal give 24 - 3 = 21, which is over 20, so the limit message is
            // added.
            caseText = caseText.Replace("，", "").Replace(",", "").Replace("。", "");
            // CaseTextReplace has already turned "<br/>" into "＜BR/＞", so the count no longer
            // asks for a "<br/>"; it leaves out punctuation and "主诉:".
            if (caseText.Replace("<br/>", "").Length - 3 > 20)
            {
                list.Add("主诉字数限制<=20");
            }
        }


        return list;
    }

    /// <summary>
    /// 诊断标准化
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<string> DiagnoseStandard(string caseText)
    {
        List<Synonyms> illList = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms).Where(e => e.TblName.ToLower() == "ill").ToList();
        List<string> list = new();
        // After stripping 诊断:, the splitter is chosen by how the text starts: 1. or 1、 means
        // numbered items, and anything else is read as one line. Each item must contain at least
        // one ill name. The first item without one adds a single message.
        caseText = caseText.Replace("诊断:", "");
        string[] diagnosisArray = new string[20];
        if (caseText.Contains("1.") && caseText.IndexOf("1.") == 0)
        {
            // Spaces and line breaks are removed before numbering. SerialNumberSeparate returns a
            // 20-slot array whose unused slots are null, which the next line drops.
            caseText = caseText.Replace(" ", "").Replace("\n", "").Trim();
            diagnosisArray = SerialNumberSeparate(caseText, ".");
            //去除为null的值
            diagnosisArray = diagnosisArray.Where(e => e != null).ToArray();
            // If only item 1 was found but commas or full stops still split it, several diagnoses
            // were written without numbers. Example: 1.高血压，糖尿病 gives the format message.
            if (diagnosisArray.Length == 1)
            {
                diagnosisArray = diagnosisArray[0]
                    .Split(new char[] { ',', '，', '。' }, StringSplitOptions.RemoveEmptyEntries);
                if (diagnosisArray.Length > 1)
                {
                    list.Add("请确认诊断格式是否有误(多个诊断请用序号标明1.---  2.----)");
                }
                //判断是否全是诊断用语
                else
                {
                    for (int i = 0; i < diagnosisArray.Length; i++)
                    {
                        if (illList.Where(e => diagnosisArray[i].Contains(e.TblCName)).Count() == 0)
                        {
                            list.Add("诊断应书写完整疾病名称");
                            break;
                        }
                    }
                }
            }
            else
            {
                //判断是否全是诊断用语
                for (int i = 0; i < diagnosisArray.Length; i++)
                {
                    if (illList.Where(e => diagnosisArray[i].Contains(e.TblCName)).Count() == 0)
                    {
                        list.Add("诊断应书写完整疾病名称");
                        break;
                    }
                }
            }
        }
        else if (caseText.Contains("1、") && caseText.IndexOf("1、") == 0)
        {
            caseText = caseText.Replace(" ", "").Replace("\n", "").Trim();
            diagnosisArray = SerialNumberSeparate(caseText, "、");
            //去除为null的值
            diagnosisArray = diagnosisArray.Where(e => e != null).ToArray();
            if (diagnosisArray.Length == 1)
            {
                diagnosisArray = diagnosisArray[0]
                    .Split(new char[] { ',', '，', '。' }, StringSplitOptions.RemoveEmptyEntries);
                if (diagnosisArray.Length > 1)
                {
                    list.Add("请确认诊断格式是否有误(多个诊断请用序号标明1、---  2、----)");
                }
                else
                {
                    for (int i = 0; i < diagnosisArray.Length; i++)
                    {
                        if (illList.Where(e => diagnosisArray[i].Contains(e.TblCName)).Count() == 0)
                        {
                            list.Add("诊断应书写完整疾病名称");
                            break;
                        }
                    }
                }
            }
            else
            {
                //判断是否全是诊断用语
                for (int i = 0; i < diagnosisArray.Length; i++)
                {
                    if (illList.Where(e => diagnosisArray[i].Contains(e.TblCName)).Count() == 0)
                    {
                        list.Add("诊断应书写完整疾病名称");
                        break;
                    }
                }
            }
        }
        else
        {
            // For unnumbered text, more than one sentence ending in 。 means several diagnoses.
            // Otherwise each part split by semicolons or commas is checked against the ill names.
            var arr = caseText.Split('。', StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length > 1)
            {
                list.Add("请确认诊断格式是否有误(多个诊断请用序号标明1、---  2、----)");
            }
            else
            {
                arr = caseText.Split(new char[] { ';', '；', '，', ',' }, StringSplitOptions.RemoveEmptyEntries);
                //判断是否全是诊断用语
                for (int i = 0; i < arr.Length; i++)
                {
                    if (illList.Where(e => arr[i].Contains(e.TblCName)).Count() == 0)
                    {
                        list.Add("诊断应书写完整疾病名称");
                        break;
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 病例分割标题缺失
    /// </summary>
    /// <param name="caseTitleList"></param>
    /// <returns></returns>
    public string CaseMissingTitle(List<string> caseTitleList)
    {
        // Checks six sections in a fixed order: 主诉, 现病史, 既往史, 诊断, 辅助检查, 体格检查. A section is missing
        // when no piece holds its heading, or when the only one is empty after dropping the
        // heading and punctuation; it is repeated when two or more pieces hold it. Names are
        // joined with 、, e.g. 病历中缺少:现病史、诊断. When nothing is wrong the result is an empty string.
        List<string> tempList = new();
        //主诉
        tempList = caseTitleList.Where(e => e.Contains("主诉:")).ToList();
        var tempStr = "";
        if (tempList.Count == 1)
        {
            // Substring(3) drops the three characters of 主诉:; later sections drop the length of
            // their own heading (4 for 现病史:, 5 for 辅助检查:). This relies on the piece starting with
            // its heading.
            if (tempList[0].Substring(3, tempList[0].Length - 3)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim()
                .Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "主诉" : "、主诉");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "主诉重复出现" : "、主诉重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "主诉" : "、主诉");
        }
        //现病史
        tempList = caseTitleList.Where(e => e.Contains("现病史:")).ToList();
        if (tempList.Count == 1)
        {
            if (tempList[0].Substring(4, tempList[0].Length - 4)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim().Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "现病史" : "、现病史");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "现病史重复出现" : "、现病史重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "现病史" : "、现病史");
        }
        //既往史
        tempList = caseTitleList.Where(e => e.Contains("既往史:")).ToList();
        if (tempList.Count == 1)
        {
            if (tempList[0].Substring(4, tempList[0].Length - 4)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim()
                .Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "既往史" : "、既往史");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "既往史重复出现" : "、既往史重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "既往史" : "、既往史");
        }
        //诊断
        tempList = caseTitleList.Where(e => e.Contains("诊断:")).ToList();
        // Any piece containing 诊断:, including one headed 初步诊断:, counts for this section.
        if (tempList.Count == 1)
        {
            if (tempList[0].Substring(3, tempList[0].Length - 3)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim()
                .Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "诊断" : "、诊断");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "诊断重复出现" : "、诊断重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "诊断" : "、诊断");
        }
        //辅助检查
        tempList = caseTitleList.Where(e => e.Contains("辅助检查:")).ToList();
        if (tempList.Count == 1)
        {
            if (tempList[0].Substring(5, tempList[0].Length - 5)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim()
                .Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "辅助检查" : "、辅助检查");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "辅助检查重复出现" : "、辅助检查重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "辅助检查" : "、辅助检查");
        }

        //体格检查
        tempList = caseTitleList.Where(e => e.Contains("体格检查:")).ToList();
        if (tempList.Count == 1)
        {
            if (tempList[0].Substring(5, tempList[0].Length - 5)
                .Replace(",", "")
                .Replace("，", "")
                .Replace("。", "")
                .Replace(";", "")
                .Replace("；", "")
                .Replace("<br/>", "")
                .Trim()
                .Length == 0)
            {
                tempStr += (tempStr.Length == 0 ? "体格检查" : "、体格检查");
            }
        }
        else if (tempList.Count > 1)
        {
            tempStr += (tempStr.Length == 0 ? "体格检查重复出现" : "、体格检查重复出现");
        }
        else
        {
            tempStr += (tempStr.Length == 0 ? "体格检查" : "、体格检查");
        }

        if (tempStr.Length > 0)
        {
            tempStr = "病历中缺少:" + tempStr;
        }

        return tempStr;
    }

    /// <summary>
    /// 生命体征缺失
    /// </summary>
    /// <param name="caseTitleList"></param>
    /// <returns></returns>
    public string VitalSignsMissing(List<string> caseTitleList)
    {
        string tempStr = "";
        // Only the first piece with 体格检查: is examined. If there is none, the result is empty;
        // CaseMissingTitle reports the missing section.
        string titleStr = caseTitleList.Find(e => e.Contains("体格检查:"));
        if (titleStr != null)
        {
            // Each vital sign counts as present if either its Chinese name or its abbreviation
            // appears, and pulse also accepts 脉搏. Example: T 36.5℃ P 80次/分 R 18次/分 lacks both 血压
            // and BP, so the result is 体格检查缺少:血压.
            if ((!titleStr.Contains("血压") || !titleStr.Contains("呼吸") || !titleStr.Contains("心率") ||
                 !titleStr.Contains("体温")) ||
                (!titleStr.Contains("T") || !titleStr.Contains("P") || !titleStr.Contains("R") ||
                 !titleStr.Contains("BP")))
            {
                if (!titleStr.Contains("血压") && !titleStr.Contains("BP"))
                {
                    tempStr += "血压";
                }

                if (!titleStr.Contains("呼吸") && !titleStr.Contains("R"))
                {
                    tempStr += (tempStr.Length == 0 ? "呼吸" : "、呼吸");
                }

                if (!titleStr.Contains("心率") && !titleStr.Contains("P") && !titleStr.Contains("脉搏"))
                {
                    tempStr += (tempStr.Length == 0 ? "心率" : "、心率");
                }

                if (!titleStr.Contains("体温") && !titleStr.Contains("T"))
                {
                    tempStr += (tempStr.Length == 0 ? "体温" : "、体温");
                }
            }
        }

        if (tempStr.Length > 0)
        {
            tempStr = "体格检查缺少:" + tempStr;
        }
        return tempStr;
    }
    #endregion
    #region 分析相关
    /// <summary>
    /// 检验检查分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<AnalysisLab> AnalysisLab(string caseText)
    {
        // Keeps only the text before the last 诊断 (unless it sits at index 0), so a lab named in
        // the diagnosis section is not listed.
        var labCacheDtos = _cacheHelper.GetValue<List<LabCacheDto>>(_cacheHelper.CacheLab);
        if (caseText.Contains("诊断"))
        {
            caseText = caseText.Substring(0,
                caseText.LastIndexOf("诊断") > 0 ? caseText.LastIndexOf("诊断") : caseText.Length);
        }

        var caseArray = caseText.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        // Pairs every cached lab with every fragment, and a lab is listed once per fragment that
        // contains its name, so a lab named in two fragments appears twice. OriginalText is the
        // dictionary name, not the fragment, and the text itself is not modified.
        return labCacheDtos.SelectMany(_ => caseArray, (fr, nn) => new { fr, nn })
            .Where(a => a.nn.Contains(a.fr.Name)).Select(a =>
                new AnalysisLab
                {
                    Id = a.fr.Id,
                    Name = a.fr.Name,
                    OriginalText = a.fr.Name
                }).ToList();
    }

    /// <summary>
    /// 异步 检验检查分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public async Task<List<AnalysisLab>> AnalysisLabAsync(string caseText)
    {
        return await Task.FromResult(AnalysisLab(caseText));
    }

    /// <summary>
    /// 影像检查分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<AnalysisChk> AnalysisChk(string caseText)
    {
        var chkCacheDtos = _cacheHelper.GetValue<List<ChkCacheDto>>(_cacheHelper.CacheChk);
        // Same cut and fragment matching as AnalysisLab, applied to the check dictionary.
        if (caseText.Contains("诊断"))
        {
            caseText = caseText.Substring(0,
                caseText.LastIndexOf("诊断") > 0 ? caseText.LastIndexOf("诊断") : caseText.Length);
        }
        var caseArray = caseText.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        return chkCacheDtos.SelectMany(_ => caseArray, (fr, nn) => new { fr, nn })
            .Where(a => a.nn.Contains(a.fr.Name)).Select(a =>
                new AnalysisChk
                {
                    Id = a.fr.Id,
                    Name = a.fr.Name,
                    OriginalText = a.fr.Name
                }).ToList();
    }

    /// <summary>
    /// 异步 影像检查分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public async Task<List<AnalysisChk>> AnalysisChkAsync(string caseText)
    {
        return await Task.FromResult(AnalysisChk(caseText));
    }

    /// <summary>
    /// 药品分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public (List<AnalysisDru> druList, string caseText) AnalysisDru(string caseText)
    {
        var synCacheDtos = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms_Dru).ToList();
        var druCacheDtos = _cacheHelper.GetValue<List<DruCacheDto>>(_cacheHelper.CacheDru);
        // Matching starts at the first 主诉, so basic information before it is ignored. The removal
        // at the end still runs over the whole caseText.
        string tempStr = caseText;
        if (tempStr.Contains("主诉"))
        {
            tempStr = tempStr.Substring(tempStr.IndexOf("主诉"), tempStr.Length - tempStr.IndexOf("主诉"));
        }
        string[] caseArray = tempStr.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        var idList = synCacheDtos.SelectMany(_ => caseArray, (fr, nn) => new { fr, nn })
            .Where(a =>
                a.nn.Contains(a.fr.TblCName)).Select(a => a.fr.TblId).ToList();
        // Drugs are found through the drug synonym list: every synonym contained in a fragment
        // adds its TblId, and the drug rows with those ids are taken. They are sorted longest name
        // first, then de-duplicated by name and by id, so for each id the entry with the longest
        // name is kept.
        var tempDruList = druCacheDtos.Where(e => idList.Contains(e.Id)).Select(e =>
                new AnalysisDru()
                {
                    Id = e.Id,
                    Name = e.Name,
                    OriginalText = e.Name,
                })
            .OrderByDescending(e => e.OriginalText.Length)
            .DistinctBy(e => e.OriginalText)
            .DistinctBy(e => e.Id)
            .ToList();
        // Removing longer names first keeps a shorter name that is part of a longer one from
        // splitting the longer one. The returned text has every listed name removed.
        tempDruList.ForEach(e => caseText = caseText.Replace(e.OriginalText, ""));
        return (tempDruList, caseText);
    }

    /// <summary>
    /// 异步 药品分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public async Task<(List<AnalysisDru> druList, string caseText)> AnalysisDruAsync(string caseText)
    {
        return await Task.FromResult(AnalysisDru(caseText));
    }

    /// <summary>
    /// 手术 / 处置 / 手麻分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public (List<AnalysisFmu> fmuList, string caseText) AnalysisFmu(string caseText)
    {
        // Same flow as AnalysisDru, except that the synonyms are the general list filtered to
        // TblName fmu and the rows come from the Fmu cache.
        var synCacheDtos = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms).Where(e => e.TblName.ToLower() == "fmu").ToList();
        var fmuCacheDtos = _cacheHelper.GetValue<List<FmuCacheDto>>(_cacheHelper.CacheFmu);
        string tempStr = caseText;
        if (tempStr.Contains("主诉"))
        {
            tempStr = tempStr.Substring(tempStr.IndexOf("主诉"), tempStr.Length - tempStr.IndexOf("主诉"));
        }
        string[] caseArray = tempStr.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        var idList = synCacheDtos.SelectMany(_ => caseArray, (fr, nn) => new { fr, nn })
            .Where(a =>
                a.nn.Contains(a.fr.TblCName)).Select(a => a.fr.TblId).ToList();
        var tempFmuList = fmuCacheDtos.Where(e => idList.Contains(e.Id)).Select(e =>
                new AnalysisFmu()
                {
                    Id = e.Id,
                    Name = e.Name,
                    OriginalText = e.Name,
                })
            .OrderByDescending(e => e.OriginalText.Length)
            .DistinctBy(e => e.OriginalText)
            .DistinctBy(e => e.Id)
            .ToList();
        tempFmuList.ForEach(e => caseText = caseText.Replace(e.OriginalText, ""));
        return (tempFmuList, caseText);
    }

    /// <summary>
    /// 异步 手术 / 处置 / 手麻分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public async Task<(List<AnalysisFmu> fmuList, string caseText)> AnalysisFmuAsync(string caseText)
    {
        return await Task.FromResult(AnalysisFmu(caseText));
    }

    /// <summary>
    /// 中医分析
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public (List<AnalysisTop> topList, string caseText) AnalysisTop(string caseText)
    {
        var topCacheDtos = _cacheHelper.GetValue<List<TopCacheDto>>(_cacheHelper.CacheTop);
        string tempStr = caseText;
        if (tempStr.Contains("主诉"))
        {
            tempStr = tempStr.Substring(tempStr.IndexOf("主诉"), tempStr.Length - tempStr.IndexOf("主诉"));
        }
        string[] caseArray = tempStr.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        // Unlike AnalysisDru and AnalysisFmu, names are matched directly with no synonyms, sorting
        // or de-duplication. A name found in several fragments is listed once per fragment, and
        // removal runs in cache order.
        var tempTopList = topCacheDtos.SelectMany(_ => caseArray, (fr, nn) => new { fr, nn })
            .Where(a => a.nn.Contains(a.fr.Name)).Select(a =>
                new AnalysisTop
                {
                    Id = a.fr.Id,
                    Name = a.fr.Name,
                    OriginalText = a.fr.Name
                }).ToList();
        tempTopList.ForEach(e => caseText = caseText.Replace(e.OriginalText, ""));
        return (tempTopList, caseText);
    }
    #endregion
    #region 麻醉风险
    /// <summary>
    /// 分析ASA
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public (string asa, string strASA) AnalysisASA(string caseText)
    {
        // With no ASA in the text, both values come back empty.
        string asa = ""; //asa等级
        string tempStr = ""; //完整字符串
        //ASA
        if (caseText.ToUpper().Contains("ASA") && asa.Length == 0)
        {
            // Every fragment that mentions ASA in any case is read. A later fragment overwrites
            // the grade from an earlier one, so the last mention decides.
            var strList = caseText.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
                    StringSplitOptions.RemoveEmptyEntries).ToList()
                .Where(e => e.ToUpper().Contains("ASA")).ToList();
            foreach (var item in strList)
            {
                var index = item.ToUpper().IndexOf("ASA");
                // Takes 5 characters from ASA, or 4 when fewer remain, and looks for one of the
                // Roman-numeral characters Ⅰ to Ⅵ in them. Example: ASA Ⅱ级 gives ASA Ⅱ and grade
                // Ⅱ, and ASAⅢ gives ASAⅢ and Ⅲ. If fewer than 4 characters remain, tempStr keeps
                // its previous value. ASA written with Latin letters such as II gives an empty
                // grade.
                if (index + 5 < item.Length)
                {
                    tempStr = item.Substring(index, 5);
                }
                else if (index + 4 <= item.Length)
                {
                    tempStr = item.Substring(index, 4);
                }
                asa = tempStr.Contains("Ⅰ") ? "Ⅰ"
                    : tempStr.Contains("Ⅱ") ? "Ⅱ"
                    : tempStr.Contains("Ⅲ") ? "Ⅲ"
                    : tempStr.Contains("Ⅳ") ? "Ⅳ"
                    : tempStr.Contains("Ⅴ") ? "Ⅴ"
                    : tempStr.Contains("Ⅵ") ? "Ⅵ"
                    : "";
            }
        }
        // strASA is the matched snippet, which AnesthesiaRiskTips shows as the matched text.
        return (asa, tempStr);
    }

    /// <summary>
    /// Finds drugs written as resistant. A fragment is read if it holds 不敏感, 耐药 or R in either
    /// case. Drugs named in it are tried longest first, and a drug counts only if one of those
    /// markers falls in the 3 characters after its name. Example: 青霉素耐药 gives the 2-character
    /// window 耐药 and an entry named 青霉素 with TipsText 耐药.
    /// </summary>
    public List<SensitiveDrugs> HandlingSensitiveDrugs(string caseText)
    {
        // Candidates are the cached drug names themselves; synonyms are not used here.
        List<string> drugList = _cacheHelper.GetValue<List<DruCacheDto>>(_cacheHelper.CacheDru).Select(e => e.Name).ToList();
        List<SensitiveDrugs> tempSensitiveDrugs = new();
        string[] tempArray = caseText.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < tempArray.Length; i++)
        {
            string symItem = tempArray[i];
            if (symItem.Contains("不敏感") || symItem.Contains("耐药") || symItem.ToUpper().Contains("R"))
            {
                // OriginalText is the whole fragment with any 辅助检查: label removed.
                string origin = symItem.Replace("辅助检查:", "").Trim();
                List<string> tempTextDrugList = drugList.Where(e => symItem.Contains(e)).OrderByDescending(e => e.Length).ToList();
                var tempStr = origin;
                foreach (var tempTextDrugItem in tempTextDrugList)
                {
                    if (tempStr.Contains(tempTextDrugItem))
                    {
                        // The window after the name is capped at the characters left, so a name at
                        // the very end gives an empty window and no entry.
                        int tipsLength = 3;
                        if (tempStr.Remove(0, tempStr.IndexOf(tempTextDrugItem) + tempTextDrugItem.Length).Length < 3)
                        {
                            tipsLength = tempStr.Remove(0, tempStr.IndexOf(tempTextDrugItem) + tempTextDrugItem.Length).Length;
                        }
                        string tipsText = tempStr.Substring(tempStr.IndexOf(tempTextDrugItem) + tempTextDrugItem.Length, tipsLength);
                        SensitiveDrugs sensitiveDrugsItem = new();
                        string removeStr = "";
                        if (tipsText.Contains("不敏感"))
                        {
                            removeStr = "不敏感";
                            sensitiveDrugsItem.TipsText = "耐药";
                        }
                        if (tipsText.Contains("耐药"))
                        {
                            removeStr = "耐药";
                            sensitiveDrugsItem.TipsText = "耐药";
                        }
                        if (tipsText.ToUpper().Contains("R"))
                        {
                            removeStr = "R";
                            sensitiveDrugsItem.TipsText = "耐药";
                        }
                        if (sensitiveDrugsItem.TipsText == "耐药")
                        {
                            sensitiveDrugsItem.OriginalText = origin;
                            sensitiveDrugsItem.Name = tempTextDrugItem;
                            tempSensitiveDrugs.Add(sensitiveDrugsItem);
                        }
                        // Removing the name plus its marker (or just the name when no marker
                        // matched) stops a shorter drug name inside it from matching again in the
                        // same fragment.
                        tempStr = tempStr.Replace(tempTextDrugItem + removeStr, "");
                    }
                }
            }
        }
        return tempSensitiveDrugs;
    }
    #endregion
    #region 提示相关
    /// <summary>
    /// 检验检查重复性
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<ChkLabTipsRepeatModel> ChkTipsRepeat(string caseText)
    {
        // Only check names that appear somewhere in the text are tried.
        var tempChkCacheDtos = _cacheHelper.GetValue<List<ChkCacheDto>>(_cacheHelper.CacheChk)
            .Where(e => caseText.Contains(e.Name)).ToList();

        List<ChkLabTipsRepeatModel> tempResult = new List<ChkLabTipsRepeatModel>();
        List<ChkLabRepeatModel> repeatList = new List<ChkLabRepeatModel>();
        var arr = caseText.Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
            StringSplitOptions.RemoveEmptyEntries);
        // Each fragment with both an ASCII ( and ) is treated as one result.
        foreach (var strItem in arr)
        {
            if (strItem.IndexOf("(") > -1 && strItem.IndexOf(")") > -1)
            {
                DateTime resultTime = default;
                string strTime = "2020-10-10";
                try
                {
                    resultTime = Convert.ToDateTime(strTime);
                }
                catch (Exception)
                {
                }
                string templateStr = strItem.Replace("（", "(").Replace("）", ")");

                foreach (var tcitem in tempChkCacheDtos)
                {
                    if (templateStr.Contains(tcitem.Name))
                    {
                        // Earlier records with the same name and time are looked up before the
                        // current one is stored, so the first mention produces no tip.
                        var repeatListByDb = repeatList.Where(d => tcitem.Name == d.Name && d.DateRecord == resultTime.ToString()).Select(d => new ChkLabRepeatModel()
                        {
                            OriginalText = d.OriginalText,
                        }).ToList();
                        // The tip for a name is created once and overwritten on later mentions.
                        // Its RepeatList holds every earlier fragment plus one entry carrying the
                        // whole text, so the count equals the number of mentions so far. Example:
                        // 血常规(…)。血常规(…) stores a record on the first fragment and gives …已进行2次 on
                        // the second.
                        if (repeatListByDb.Count > 0)
                        {
                            var tempRepeatModelRIs = new ChkLabRepeatModel();
                            tempRepeatModelRIs.OriginalText = caseText;
                            repeatListByDb.Add(tempRepeatModelRIs);

                            var model = new ChkLabTipsRepeatModel();
                            var tempModel = tempResult.FirstOrDefault(d => d.Name == tcitem.Name);
                            if (tempModel != null)
                            {
                                model = tempModel;
                            }
                            model.Name = tcitem.Name;
                            model.DateRecord = resultTime.ToShortDateString();
                            model.TipsText = model.Name + ",该项检查于" + model.DateRecord + "已进行" +
                                             repeatListByDb.Count.ToString() + "次";
                            model.RepeatList = repeatListByDb;
                            if (tempModel == null)
                            {
                                tempResult.Add(model);
                            }
                        }

                        ChkLabRepeatModel tempModelRI = new ChkLabRepeatModel();

                        // Stored records keep the fragment as OriginalText; only the extra entry
                        // added to each tip carries the whole text.
                        tempModelRI.OriginalText = strItem;
                        tempModelRI.Name = tcitem.Name;
                        tempModelRI.DateRecord = resultTime.ToString();

                        repeatList.Add(tempModelRI);
                        // Replace removes every copy of the name from this fragment, so a name
                        // counts once per fragment.
                        templateStr = templateStr.Replace(tcitem.Name, "");
                    }
                }
            }
        }
        return tempResult;
    }

    /// <summary>
    /// 检验检查重复性
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<ChkLabTipsRepeatModel> LabTipsRepeat(string caseText)
    {
        // Same record-and-compare scheme as ChkTipsRepeat, over the lab dictionary, with 检验 in the
        // tip text.
        var tempChkCacheDtos = _cacheHelper.GetValue<List<LabCacheDto>>(_cacheHelper.CacheLab)
            .Where(e => caseText.Contains(e.Name)).ToList();

        List<ChkLabTipsRepeatModel> tempResult = new List<ChkLabTipsRepeatModel>();
        List<ChkLabRepeatModel> repeatList = new List<ChkLabRepeatModel>();

        // Unlike ChkTipsRepeat, the whole text is treated as a single fragment. Each mention of a
        // lab name in it is taken in turn, so a name written twice is a repeat.
        if (caseText.IndexOf("(") > -1 && caseText.IndexOf(")") > -1)
        {
            DateTime resultTime = default;
            string strTime = "2020-10-10";
            try
            {
                resultTime = Convert.ToDateTime(strTime);
            }
            catch (Exception)
            {
            }
            string templateStr = caseText.Replace("（", "(").Replace("）", ")");
            foreach (var tcitem in tempChkCacheDtos)
            {
                // Contains is ordinal, and the IndexOf below is made ordinal as well. The
                // culture-sensitive default IndexOf could disagree with Contains and hand -1 to
                // Remove.
                while (templateStr.Contains(tcitem.Name))
                {
                    var repeatListByDb = repeatList.Where(d => tcitem.Name == d.Name && d.DateRecord == resultTime.ToString()).Select(d => new ChkLabRepeatModel()
                    {
                        OriginalText = d.OriginalText,
                    }).ToList();
                    if (repeatListByDb.Count > 0)
                    {
                        var tempRepeatModelRIs = new ChkLabRepeatModel();
                        tempRepeatModelRIs.OriginalText = caseText;
                        repeatListByDb.Add(tempRepeatModelRIs);

                        var model = new ChkLabTipsRepeatModel();
                        var tempModel = tempResult.FirstOrDefault(d => d.Name == tcitem.Name);
                        if (tempModel != null)
                        {
                            model = tempModel;
                        }
                        model.Name = tcitem.Name;
                        model.DateRecord = resultTime.ToShortDateString();
                        model.TipsText = model.Name + ",该项检验于" + model.DateRecord + "已进行" +
                                         repeatListByDb.Count.ToString() + "次";
                        model.RepeatList = repeatListByDb;
                        if (tempModel == null)
                        {
                            tempResult.Add(model);
                        }
                    }

                    ChkLabRepeatModel tempModelRI = new ChkLabRepeatModel();

                    // Every record here carries the whole text as OriginalText, because the text
                    // is not split into fragments.
                    tempModelRI.OriginalText = caseText;
                    tempModelRI.Name = tcitem.Name;
                    tempModelRI.DateRecord = resultTime.ToString();

                    repeatList.Add(tempModelRI);
                    // Only the first occurrence is removed per pass, so a name written three times
                    // runs the body three times and ends at 已进行3次.
                    templateStr = templateStr.Remove(templateStr.IndexOf(tcitem.Name, StringComparison.Ordinal), tcitem.Name.Length);
                }
            }
        }
        return tempResult;
    }
    /// <summary>
    /// 治疗方案分析冲突
    /// </summary>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public (List<DruClashTips> druClashTipsList, List<AnalysisWop> wopSurgeryList, List<AnalysisWop> wopTreatment)
        TreatmentPlanTips(string caseText, List<SensitiveDrugs> sensitiveDrugs)
    {
        // tempDruClashTips2 collects non-surgery treatments and tempAnalysisWopTreatmentPlanList
        // collects surgeries. The returned tuple puts the surgeries second and the treatments
        // third.
        List<DruClashTips> tempDruClashTips = new();
        List<AnalysisWop> tempDruClashTips2 = new();
        List<AnalysisWop> tempAnalysisWopTreatmentPlanList = new();
        var wopCacheDto = _cacheHelper.GetValue<List<WopCacheDto>>(_cacheHelper.CacheWop);
        //耐药
        //治疗方案
        string[] middleCaseTextArray =
            caseText.Replace("治疗方案:", "").Split(new char[] { '。', ',', '，', '！', '？', '?', ';', '；' },
                StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < middleCaseTextArray.Length; i++)
        {
            string symItem = middleCaseTextArray[i];
            //是否有手术
            var tempSurgeryWopCacheDto = wopCacheDto.Find(e => symItem.Contains(e.Name) && e.Name.Contains("手术"));
            // Only the first cached procedure whose name contains 手术 and appears in the fragment
            // is recorded; every matching non-surgery entry is recorded below.
            if (tempSurgeryWopCacheDto != null)
            {
                tempAnalysisWopTreatmentPlanList.Add(
                    new AnalysisWop()
                    {
                        Id = tempSurgeryWopCacheDto.Id,
                        Name = tempSurgeryWopCacheDto.Name,
                        OriginalText = symItem
                    }
                );
            }
            //是否有治疗
            List<WopCacheDto> tempWopCacheDtoTreatmentList =
                wopCacheDto.Where(e => symItem.Contains(e.Name) && !e.Name.Contains("手术")).ToList();
            if (tempWopCacheDtoTreatmentList.Count > 0)
            {
                foreach (var tempWopCacheDtoTreatment in tempWopCacheDtoTreatmentList)
                {
                    tempDruClashTips2.Add(new AnalysisWop()
                    {
                        Id = tempWopCacheDtoTreatment.Id,
                        Name = tempWopCacheDtoTreatment.Name,
                        OriginalText = symItem
                    });
                }
            }
            //耐药判断
            List<SensitiveDrugs> sDrugs = sensitiveDrugs.Where(e => symItem.Contains(e.Name)).OrderByDescending(e => e.Name.Length).ToList();
            // Resistant drugs named in the fragment are tried longest name first. Each one found
            // adds a ShowType 1 tip such as 该患者对青霉素耐药, pairing the resistance entry with the
            // fragment. Its name is then removed so a shorter name inside it is not matched again.
            string tempStr = symItem;
            foreach (var item in sDrugs)
            {
                if (tempStr.Contains(item.Name))
                {
                    DruClashTips tempDruClashTipsItem = new();
                    tempDruClashTipsItem.ShowType = 1;
                    tempDruClashTipsItem.TipsText = "该患者对" + item.Name + item.TipsText;
                    tempDruClashTipsItem.SensitiveDrugTipsList.Add(item);
                    tempDruClashTipsItem.SensitiveDrugTipsList.Add(new()
                    {
                        Name = symItem,
                        OriginalText = symItem
                    });
                    tempDruClashTips.Add(tempDruClashTipsItem);
                    tempStr = tempStr.Replace(item.Name, "");
                }
            }
            tempStr = symItem;
        }
        return (tempDruClashTips, tempAnalysisWopTreatmentPlanList, tempDruClashTips2);
    }

    /// <summary>
    /// 麻醉风险提示
    /// </summary>
    /// <param name="asa"></param>
    /// <param name="strASA"></param>
    /// <param name="caseText"></param>
    /// <returns></returns>
    public List<ClashTips> AnesthesiaRiskTips(string asa, string strASA, string caseText)
    {
        List<ClashTips> list = new();

        // Picks the longest surgery name (a cached procedure containing 手术) found anywhere in the
        // text. With none, no tip is produced whatever the grade.
        WopCacheDto tempWopCacheDtos = _cacheHelper.GetValue<List<WopCacheDto>>(_cacheHelper.CacheWop)
            .Where(e => caseText.Contains(e.Name) && e.Name.Contains("手术")).OrderByDescending(e => e.Name.Length).FirstOrDefault();

        if (tempWopCacheDtos != null)
        {
            string tempStr = "";
            // Grades Ⅰ and Ⅱ share one message, and Ⅵ or an empty grade ends the text with a full
            // stop only. Example: grade Ⅲ gives <name>麻醉风险等级为Ⅲ级，麻醉有一定危险….
            if (asa.Contains("Ⅰ") || asa.Contains("Ⅱ"))
            {
                tempStr = "，麻醉和手术耐受能力好，麻醉经过平稳。";
            }
            else if (asa.Contains("Ⅲ"))
            {
                tempStr = "，麻醉有一定危险，麻醉前准备要充分，对麻醉期间可能发生的并发症要采取有效措施，积极预防。";
            }
            else if (asa.Contains("Ⅳ"))
            {
                tempStr = "，麻醉危险性极大，即使术前准备充分，围手术期死亡率仍很高。";
            }
            else if (asa.Contains("Ⅴ"))
            {
                tempStr = "，麻醉和手术都异常危险，不宜行择期手术。";
            }
            else
            {
                tempStr = "。";
            }
            ClashTips clashTips = new ClashTips();
            clashTips.TipsText = tempWopCacheDtos.Name + "麻醉风险等级为" + asa + "级" + tempStr;
            clashTips.ShowType = 1;
            clashTips.ClashList.Add(new() { Name = strASA, OriginalText = strASA });
            clashTips.ClashList.Add(new() { Name = tempWopCacheDtos.Name, OriginalText = tempWopCacheDtos.Name });
            list.Add(clashTips);
        }
        return list;
    }

    /// <summary>
    /// 分析病例冲突
    /// </summary>
    /// <param name="age"></param>
    /// <param name="sex"></param>
    /// <param name="caseTitleList"></param>
    /// <param name="analysisResult"></param>
    /// <returns></returns>
    public List<ClashTips> JudgmentClash(string age, string sex, List<string> caseTitleList, AnalysisOutpatientDepartmentCaseResponse analysisResult, List<AnalysisLab> labList, List<AnalysisChk> chkList, List<AnalysisDru> druList)
    {
        // Evaluates cached rule groups; each Clash_Master has Clash_Son items and a ClashCount.
        // Groups the record cannot satisfy are ruled out first. Each remaining group with exactly
        // ClashCount items becomes a tip if every item produced at least one matched entry.
        List<ClashTips> clashTips = new List<ClashTips>();
        var clash_MasterList = _cacheHelper.GetValue<List<Clash_Master>>(_cacheHelper.CacheClash_Master).ToList();
        var clash_SonList = _cacheHelper.GetValue<List<Clash_Son>>(_cacheHelper.CacheClash_Son).ToList();
        string tempStr = age;
        // age must hold at least one digit, because int.Parse throws on an empty digit string. The
        // unit is tried as 天, 月 and 周 and defaults to 岁, so 3月 gives 3 and 月.
        int tempAge = int.Parse(Regex.Replace(tempStr, "[^0-9]+", ""));
        string tempAgeCompany = age.Contains("天") ? "天" :
            age.Contains("月") ? "月" :
            age.Contains("周") ? "周" : "岁";

        // Id lists of what was found in this record. A group is ruled out when any of its type 3,
        // 5, 6 or 7 items carries a TblId missing from the matching list. Type 4 items are not
        // filtered here: a missing one just adds no entry and fails the count check at the end.
        var positiveSymIdList = analysisResult.PositiveSym.Select(e => e.Id).ToList();
        var labIdList = labList.Select(e => e.Id).ToList();
        var chkIdList = chkList.Select(e => e.Id).ToList();
        var druIdList = druList.Select(e => e.Id).ToList();
        //过滤Id不存在的组别 阳性 检验 检查 药品
        List<int> tempMasterId = clash_SonList
            .Where(u => u.TblId.Length > 0 && ((u.Type == 3 && !positiveSymIdList.Contains(int.Parse(u.TblId))) || (u.Type == 6 && !labIdList.Contains(int.Parse(u.TblId))) ||
                                              (u.Type == 7 && !chkIdList.Contains(int.Parse(u.TblId))) || (u.Type == 5 && !druIdList.Contains(int.Parse(u.TblId))))).Select(e => e.MasterId).ToList();

        //计算年龄
        int age_day = AgeUnitConverDay(tempAge, tempAgeCompany);
        // Age items are compared in days, and either bound may be blank. Example: MinValue 18 with
        // UnitValue 岁 is 6570 days, so a 3月 patient (93 days) rules the group out.
        foreach (var item in clash_SonList.Where(e => e.Type == 2).ToList())
        {
            if (!string.IsNullOrWhiteSpace(item.MinValue))
            {
                int age_day2 = AgeUnitConverDay(int.Parse(item.MinValue), item.UnitValue);
                if (age_day < age_day2)
                {
                    tempMasterId.Add(item.MasterId);
                }
            }
            if (!string.IsNullOrWhiteSpace(item.MaxValue))
            {
                int age_day2 = AgeUnitConverDay(int.Parse(item.MaxValue), item.UnitValue);
                if (age_day > age_day2)
                {
                    tempMasterId.Add(item.MasterId);
                }
            }
        }
        //计算性别
        tempMasterId.AddRange(clash_SonList.Where(e => e.Type == 1 && e.TblCName != sex).Select(e => e.MasterId).ToList().Select(e => e));
        // Type 1 items rule their group out when TblCName differs from sex, including when sex is
        // empty. Duplicates are then dropped, so a group ruled out by several items is listed
        // once.
        tempMasterId = tempMasterId.DistinctBy(e => e).ToList();
        // After this, only groups where no item ruled the case out are left. RemoveAll works on
        // copies of the cached lists, so the next record still sees every rule.
        clash_MasterList.RemoveAll(e => tempMasterId.Contains(e.Id));
        clash_SonList.RemoveAll(e => tempMasterId.Contains(e.MasterId));


        foreach (var item in clash_MasterList)
        {
            var detailList = clash_SonList.Where(e => e.MasterId == item.Id).ToList();
            // Groups whose surviving item count differs from ClashCount are skipped.
            if (detailList.Count == item.ClashCount)
            {
                ClashTips tempClashTips = new ClashTips()
                {
                    ShowType = item.ShowType,
                    TipsText = item.SuggestedContent
                };
                foreach (var son in detailList)
                {
                    // Branches are tried in order and each accepts either its Type or its TblName,
                    // so a row goes to the first branch where either matches. Sex and age items
                    // always add one entry, since the filters above already passed them.
                    if (son.Type == 1)
                    {
                        tempClashTips.ClashList.Add(new() { Name = sex, OriginalText = sex });
                    }
                    else if (son.Type == 2)
                    {
                        tempClashTips.ClashList.Add(new() { Name = age, OriginalText = age });
                    }
                    else if (son.Type == 0)
                    {
                        JudgmentOtherClash(tempClashTips, son, caseTitleList);
                    }
                    else if (son.Type == 3 || son.TblName.ToLower() == "sym")
                    {
                        // Items with no TblId, and drug, ill, lab or check items that carry a
                        // range, are matched in the section text by JudgmentOtherClash instead.
                        if (son.TblId.Length > 0)
                        {
                            var sym = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == int.Parse(son.TblId));
                            if (sym is not null)
                            {
                                tempClashTips.ClashList.Add(new() { Id = sym.Id, Name = sym.Name, OriginalText = sym.OriginalText });
                            }
                        }
                        else
                        {
                            JudgmentOtherClash(tempClashTips, son, caseTitleList);
                        }
                    }
                    else if (son.Type == 5 || son.TblName.ToLower() == "dru")
                    {
                        if (son.TblId.Length > 0 && son.MinValue.Length == 0 && son.MaxValue.Length == 0)
                        {
                            var dru = druList.FirstOrDefault(e => e.Id == int.Parse(son.TblId));
                            if (dru != null)
                            {
                                tempClashTips.ClashList.Add(new() { Id = dru.Id, Name = dru.Name, OriginalText = dru.OriginalText });
                            }
                        }
                        else
                        {
                            JudgmentOtherClash(tempClashTips, son, caseTitleList);
                        }
                    }
                    else if (son.Type == 4 || son.TblName.ToLower() == "ill")
                    {
                        if (son.TblId.Length > 0 && son.MinValue.Length == 0 && son.MaxValue.Length == 0)
                        {
                            var ill = analysisResult.PositiveIll.FirstOrDefault(e => e.Id == int.Parse(son.TblId));
                            if (ill is not null)
                            {
                                tempClashTips.ClashList.Add(new() { Id = ill.Id, Name = ill.Name, OriginalText = ill.OriginalText });
                            }
                        }
                        else
                        {
                            JudgmentOtherClash(tempClashTips, son, caseTitleList);
                        }
                    }
                    else if (son.Type == 6 || son.TblName.ToLower() == "lab")
                    {
                        if (son.TblId.Length > 0 && son.MinValue.Length == 0 && son.MaxValue.Length == 0)
                        {
                            var lab = labList.FirstOrDefault(e => e.Id == int.Parse(son.TblId));
                            if (lab != null)
                            {
                                tempClashTips.ClashList.Add(new() { Id = lab.Id, Name = lab.Name, OriginalText = lab.OriginalText });
                            }
                        }
                        else
                        {
                            JudgmentOtherClash(tempClashTips, son, caseTitleList);
                        }
                    }
                    else if (son.Type == 7 || son.TblName.ToLower() == "chk")
                    {
                        if (son.TblId.Length > 0 && son.MinValue.Length == 0 && son.MaxValue.Length == 0)
                        {
                            var chk = chkList.FirstOrDefault(e => e.Id == int.Parse(son.TblId));
                            if (chk != null)
                            {
                                tempClashTips.ClashList.Add(new() { Id = chk.Id, Name = chk.Name, OriginalText = chk.OriginalText });
                            }
                        }
                        else
                        {
                            JudgmentOtherClash(tempClashTips, son, caseTitleList);
                        }
                    }
                }
                // Each item is expected to add at least one entry. If any failed to match,
                // ClashList is shorter than detailList and the tip is dropped.
                if (detailList.Count <= tempClashTips.ClashList.Count)
                {
                    clashTips.Add(tempClashTips);
                }
            }
        }
        return clashTips;
    }
    /// <summary>
    /// 异步 分析病例冲突
    /// </summary>
    /// <param name="age"></param>
    /// <param name="sex"></param>
    /// <param name="caseTitleList"></param>
    /// <param name="analysisResult"></param>
    /// <returns></returns>
    public async Task<List<ClashTips>> JudgmentClashAsync(string age, string sex, List<string> caseTitleList, AnalysisOutpatientDepartmentCaseResponse analysisResult, List<AnalysisLab> labList, List<AnalysisChk> chkList, List<AnalysisDru> druList)
    {
        return await Task.FromResult(JudgmentClash(age, sex, caseTitleList, analysisResult, labList, chkList, druList));
    }

    /// <summary>
    /// 分析其他病例冲突
    /// </summary>
    /// <param name="tempClashTips"></param>
    /// <param name="son"></param>
    /// <param name="caseTitleList"></param>
    public void JudgmentOtherClash(ClashTips tempClashTips, Clash_Son son, List<string> caseTitleList)
    {
        // Adds at most one entry for son. It searches each section that mentions son.TblCName and
        // returns after the first section in which a fragment matched.
        List<string> factLabelList = _cacheHelper.GetValue<List<string>>(_cacheHelper.CacheDis_Fdb);
        var tempCaseTitleList = caseTitleList.Where(e => e.Contains(son.TblCName)).ToList();
        int tempClashListCount = tempClashTips.ClashList.Count;
        foreach (var tempTitle in tempCaseTitleList)
        {
            //tempTitle 原句
            string tempTitleName = CaseGetTitle(tempTitle.Trim());
            // Fragments are compared with spaces removed and letters upper-cased, and the heading
            // prefixes are stripped from each one before testing.
            string[] tempTitleSym =
                tempTitle.Trim().Replace(" ", "").Replace("　", "").ToUpper().Split(new char[] { '。', ',', '，', '！', '？',
                    ';', '；', '“', '”', '"' },
                    StringSplitOptions.RemoveEmptyEntries);
            string[] tempTitleSymOriginal =
                tempTitle.Split(new char[] { '。', ',', '，', '！', '？', ';', '；',
                    '“', '”', '"' },
                    StringSplitOptions.RemoveEmptyEntries);
            //截取有主体症状的句
            var tempTitleSymList = tempTitleSym.Where(e => e.Contains(son.TblCName)).ToList();
            var tempTitleSymListOriginal =
                tempTitleSymOriginal.Where(e => e.Contains(son.TblCName)).ToList();

            for (int j = 0; j < tempTitleSymList.Count; j++)
            {
                //处理单句
                var tempStrA =
                    tempTitleSymList[j].Replace("现病史:", "")
                        .Replace("主诉:", "")
                        .Replace("体格检查:", "")
                        .Replace("辅助检查:", "")
                        .Replace(tempTitleName + ":", "");
                // A fragment holding any fact label from the Dis_Fdb list is skipped.
                if (factLabelList.Where(e => tempStrA.Contains(e)).Count() > 0)
                {
                    continue;
                }

                //无量词 无限定条件次数
                if (son.MaxValue.Length == 0 && son.MinValue.Length == 0)
                {
                    // With no bounds, any mention adds the entry.
                    tempClashTips.ClashList.Add(new() { Name = son.TblCName, OriginalText = son.TblCName });
                    break;
                }

                //有量词
                {
                    //带单位计数
                    if (son.UnitValue.Length > 0)
                    {
                        // With bounds, only a number written between the name and the unit counts,
                        // compared inclusively with whichever bounds are set. Example: name 发热,
                        // UnitValue 天, MinValue 3: 发热5天 takes 5, which is at least 3, so the entry
                        // is added, while 发热2天 is not. An item with bounds but no UnitValue never
                        // adds an entry.
                        int indexOne = tempStrA.IndexOf(son.UnitValue);
                        int indexTwo = tempStrA.IndexOf(son.TblCName);
                        if (indexOne != -1 && indexTwo != -1 && indexTwo < indexOne)
                        {
                            string tempStrBNum = Regex
                                .Replace(
                                    tempStrA.Substring(indexTwo + son.TblCName.Length,
                                        indexOne - (indexTwo + son.TblCName.Length)),
                                    "[^0-9]+", "");
                            if (tempStrBNum.Length > 0)
                            {
                                int intB = Convert.ToInt32(tempStrBNum);
                                if (
                                    (son.MinValue.Length > 0 && son.MaxValue.Length > 0 &&
                                     intB >= Convert.ToDouble(son.MinValue) &&
                                     intB <= Convert.ToDouble(son.MaxValue)) ||
                                    (son.MinValue.Length > 0 && son.MaxValue.Length == 0 &&
                                     intB >= Convert.ToDouble(son.MinValue)) ||
                                    (son.MinValue.Length == 0 && son.MaxValue.Length > 0 &&
                                     intB <= Convert.ToDouble(son.MaxValue)))
                                {
                                    tempClashTips.ClashList.Add(new() { Name = son.TblCName, OriginalText = son.TblCName });
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Stops at the first section that contributed, so the same item is not added twice.
            if (tempClashListCount != tempClashTips.ClashList.Count) return;
        }
    }
    /// <summary>
    /// 生命体征冲突分析
    /// </summary>
    /// <param name="analysisResult"></param>
    /// <returns></returns>
    public List<ClashTips> VitalSignsClash(AnalysisOutpatientDepartmentCaseResponse analysisResult)
    {
        // Each rule below is a fixed pair of symptom ids, labelled by the inline comments. When
        // the listed id and its partner are both positive, a ShowType 2 tip holding both entries
        // is added. A rule fires once per positive entry with the listed id, so duplicates in
        // PositiveSym give duplicate tips.
        List<ClashTips> tempList = new();
        foreach (var item in analysisResult.PositiveSym)
        {
            //完整性
            if (item.Id == 172 || item.Id == 121)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 7440);
                if (otherItem != null) //单肢瘫痪
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }

                if (item.Id == 172)
                {
                    // 意识障碍 and 意识清醒 both written clash; the pair is reported once, by
                    // whichever of the two comes first.
                    otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 1364);
                    if (otherItem != null && !tempList.Exists(e => e.ClashList.Exists(c => c.Id == 1364))) //意识清醒
                    {
                        ClashTips tempClashTips = new ClashTips();
                        tempClashTips.ShowType = 2;
                        tempClashTips.ClashList.Add(new ClashTipsHelp()
                        {
                            Id = item.Id,
                            Name = item.Name,
                            OriginalText = item.OriginalText
                        });
                        tempClashTips.ClashList.Add(new ClashTipsHelp()
                        {
                            Id = otherItem.Id,
                            Name = otherItem.Name,
                            OriginalText = otherItem.OriginalText
                        });
                        tempList.Add(tempClashTips);
                    }
                }
            }

            if (item.Id == 1364)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 172);
                if (otherItem != null && !tempList.Exists(e => e.ClashList.Exists(c => c.Id == 172))) //意识障碍
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            }
            //皮肤 发绀 黄染
            else if (item.Id == 2739 || item.Id == 22 || item.Id == 248)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 34);
                if (otherItem != null) //红斑
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            }
            //心跳 心动过速 过缓
            else if (item.Id == 1503 || item.Id == 138)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 6287);
                if (otherItem != null) //第一心音亢进
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            }
            //心律不齐 心跳不齐
            else if (item.Id == 144 || item.Id == 2724)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 6283);
                if (otherItem != null) //第一心音减弱
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            }
            //心传导阻滞
            else if (item.Id == 1265)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 4697);
                if (otherItem != null) //传导阻滞
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            } //呼吸次数异常
            else if (item.Id == 2745 || item.Id == 1369)
            {
                var otherItem = analysisResult.PositiveSym.FirstOrDefault(e => e.Id == 5392);
                if (otherItem != null) //过快呼吸
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText
                    });
                    tempClashTips.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = otherItem.Id,
                        Name = otherItem.Name,
                        OriginalText = otherItem.OriginalText
                    });
                    tempList.Add(tempClashTips);
                }
            }
        }
        return tempList;
    }
    /// <summary>
    /// 异步 生命体征冲突分析
    /// </summary>
    /// <param name="analysisResult"></param>
    /// <returns></returns>
    public async Task<List<ClashTips>> VitalSignsClashAsync(AnalysisOutpatientDepartmentCaseResponse analysisResult)
    {
        return await Task.FromResult(VitalSignsClash(analysisResult));
    }
    /// <summary>
    /// 生命体征危机值提示
    /// </summary>
    /// <param name="age"></param>
    /// <param name="vitalSignsValueModel"></param>
    /// <returns></returns>
    public List<ClashTips> AnalysisVitalSignsCrisis(string age, PatientVitalSignsModel vitalSignsValueModel)
    {
        List<ClashTips> tempList = new();
        // Heart-rate and blood-pressure limits apply only above 14 years, so an age of 3月 (0.03)
        // gets temperature checks only.
        var ageValue = VitalSignsAgeConvert(age);
        //体温
        if (vitalSignsValueModel.Temperature.Length > 0)
        {
            var tempClashTips = GetVitalSignsCrisis("体温", ageValue, Convert.ToDouble(vitalSignsValueModel.Temperature), 0, "体温" + vitalSignsValueModel.Temperature + "℃");
            if (tempClashTips.ShowType != 0)
            {
                tempList.Add(tempClashTips);
            }
        }
        //心率
        if (vitalSignsValueModel.HeartRate.Length > 0)
        {
            var tempClashTips = GetVitalSignsCrisis("心率", ageValue, Convert.ToDouble(vitalSignsValueModel.HeartRate), 0, "心率" + vitalSignsValueModel.HeartRate+"次/分");
            if (tempClashTips.ShowType != 0)
            {
                tempList.Add(tempClashTips);
            }
        }
        //血压
        if (vitalSignsValueModel.SystolicPressure.Length > 0 && vitalSignsValueModel.DiastolicPressure.Length > 0)
        {
            // Both pressures are needed; the tip text shows them as systolic/diastolic followed by
            // mmHg.
            var tempClashTips = GetVitalSignsCrisis("血压", ageValue, Convert.ToDouble(vitalSignsValueModel.SystolicPressure),
                Convert.ToDouble(vitalSignsValueModel.DiastolicPressure), "血压" + vitalSignsValueModel.SystolicPressure + "/" + vitalSignsValueModel.DiastolicPressure+"mmHg");
            if (tempClashTips.ShowType != 0)
            {
                tempList.Add(tempClashTips);
            }
        }
        return tempList;
    }
    /// <summary>
    /// 异步 生命体征危机值提示
    /// </summary>
    /// <param name="age"></param>
    /// <param name="vitalSignsValueModel"></param>
    /// <returns></returns>
    public async Task<List<ClashTips>> AnalysisVitalSignsCrisisAsync(string age, PatientVitalSignsModel vitalSignsValueModel)
    {
        return await Task.FromResult(AnalysisVitalSignsCrisis(age, vitalSignsValueModel));
    }

    /// <summary>
    /// Returns a ClashTips with ShowType 0 and an empty list when no band applies. Titles other
    /// than 体温, 心率, 心律 and 血压 always get that result.
    /// </summary>
    public ClashTips GetVitalSignsCrisis(string titleName, double ageValue, double valueOne, double valueTwo, string originalText)
    {
        ClashTips sc = new();
        if (titleName.Equals("体温"))
        {
            // Temperature bands are ≤ 35.0, 37.3 to 37.9, 38.0 to 39.0 and ≥ 39.1. Example: 38.5
            // gives 物理降温或药物退热 with 中热, and 36.8 gives nothing.
            if (valueOne <= 35.0)
            {
                sc.ShowType = 1;
                sc.TipsText = "温水浸泡、温液灌肠、体温过低护理（热水袋，保温，取暖器）";
                sc.ClashList.Add(new ClashTipsHelp()
                {
                    Id = 2739,
                    Name = "体温过低",
                    OriginalText = originalText
                });
            }
            else if (37.3 <= valueOne && valueOne <= 37.9)
            {
                sc.ShowType = 1;
                sc.TipsText = "物理降温";
                sc.ClashList.Add(new ClashTipsHelp()
                {
                    Name = "低热",
                    OriginalText = originalText
                });
            }
            else if (38.0 <= valueOne && valueOne <= 39.0)
            {
                sc.ShowType = 1;
                sc.TipsText = "物理降温或药物退热";
                sc.ClashList.Add(new ClashTipsHelp()
                {
                    Name = "中热",
                    OriginalText = originalText
                });

            }
            else if (39.1 <= valueOne)
            {
                sc.ShowType = 1;
                sc.TipsText = "物理降温、药物退热、体温过高护理";
                sc.ClashList.Add(new ClashTipsHelp()
                {
                    Id = 248,
                    Name = "高热",
                    OriginalText = originalText
                });
            }
        }
        if (titleName.Equals("心率") || titleName.Equals("心律"))
        {

            // Heart rate is checked only for ages above 14, against below 50 or above 160 per
            // minute.
            if (ageValue > 14.0)
            {
                if (valueOne < 50.0)
                {
                    sc.ShowType = 1;
                    sc.TipsText = "心动过缓";
                    sc.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = 1504,
                        Name = "心率＜50次/分",
                        OriginalText = originalText
                    });
                }
                else if (valueOne > 160.0)
                {
                    sc.ShowType = 1;
                    sc.TipsText = "心动过速";
                    sc.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = 4460,
                        Name = "心率＞160次/分",
                        OriginalText = originalText
                    });
                }
            }
        }
        if (titleName.Equals("血压"))
        {
            if (ageValue > 14.0)
            {
                // Systolic is tested first, and the diastolic limit is reported only when systolic
                // is 70 or more, so 65/55 yields one tip about systolic.
                if (valueOne < 70.0)
                {
                    sc.ShowType = 1;
                    sc.TipsText = "休克";
                    sc.ClashList.Add(new ClashTipsHelp()
                    {
                        Id = 2425,
                        Name = "收缩压＜70mmHg",
                        OriginalText = originalText
                    });
                }
                else if (valueTwo < 60.0)
                {
                    sc.ShowType = 1;
                    sc.TipsText = "休克";
                    sc.ClashList.Add(new ClashTipsHelp()
                    {
                        Name = "舒张压＜60mmHg",
                        OriginalText = originalText
                    });
                }
            }
        }
        return sc;
    }

    /// <summary>
    /// 阳性阴性症状 互斥关系
    /// </summary>
    /// <param name="clashTipsList"></param>
    /// <param name="analysisResult"></param>
    public void AnalysisSymMutex(List<ClashTips> clashTipsList, AnalysisOutpatientDepartmentCaseResponse analysisResult)
    {
        // For each positive symptom, every negative symptom with the same Id forms a contradiction
        // pair. It is skipped if clashTipsList already holds a ShowType 2 tip with exactly two
        // entries carrying either name. New tips are appended to the list passed in, and nothing
        // is returned.
        foreach (var item in analysisResult.PositiveSym)
        {
            foreach (var item2 in analysisResult.NegativeSym.Where(e => e.Id == item.Id).ToList())
            {
                var model = clashTipsList.FirstOrDefault(e => e.ShowType == 2 && e.ClashList.Where(n => n.Name == item.Name || n.Name == item2.Name).Count() == 2);
                if (model == null)
                {
                    ClashTips tempClashTips = new ClashTips();
                    tempClashTips.ShowType = 2;
                    tempClashTips.ClashList.Add(new()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        OriginalText = item.OriginalText,
                        TipsText = item.CrisisTips
                    });
                    tempClashTips.ClashList.Add(new()
                    {
                        Id = item2.Id,
                        Name = item2.Name,
                        OriginalText = item2.OriginalText,
                        TipsText = item2.CrisisTips
                    });
                    clashTipsList.Add(tempClashTips);
                }
            }
        }
    }
    /// <summary>
    /// 异步 阳性阴性症状 互斥关系
    /// </summary>
    /// <param name="clashTipsList"></param>
    /// <param name="analysisResult"></param>
    public async Task AnalysisSymMutexAsync(List<ClashTips> clashTipsList, AnalysisOutpatientDepartmentCaseResponse analysisResult)
    {
        // The list is changed in place before the completed task is returned.
        AnalysisSymMutex(clashTipsList, analysisResult);
        await Task.CompletedTask;
    }
    #endregion
    #region 私有方法
    /// <summary>
    /// 序号分割
    /// </summary>
    /// <param name="tempCaseText"></param>
    public string[] SerialNumberSeparate(string tempCaseText, string symbol)
    {
        // Semicolons are removed so they do not end up inside items. The array has 20 slots, and
        // unused ones stay null.
        tempCaseText = tempCaseText.Replace(";", "");
        string[] diagnosisArray = new string[20];
        CreateSerial(tempCaseText, symbol, 0, diagnosisArray);
        return diagnosisArray;
    }

    /// <summary>
    /// 序号分割 递归函数
    /// </summary>
    /// <param name="tempCaseText"></param>
    /// <param name="symbol">顿号或点号</param>
    /// <param name="i"></param>
    /// <param name="diagnosisArray"></param>
    public void CreateSerial(string tempCaseText, string symbol, int i, string[] diagnosisArray)
    {
        // Fills slot i with the text between (i+1)symbol and (i+2)symbol, then recurses for the
        // next number. When the next number is absent, the slot takes everything after (i+1)symbol
        // and recursion stops. Example with '.': 1.A2.B gives A, then B. At most 20 slots are
        // filled.
        if (diagnosisArray.Length == i) return;
        string tempStr = (i + 1).ToString() + symbol;
        if (tempCaseText.IndexOf((i + 2).ToString() + symbol) > -1)
        {
            diagnosisArray[i] =
                tempCaseText.Substring(tempCaseText.IndexOf(tempStr) + tempStr.Length,
                    tempCaseText.IndexOf((i + 2).ToString() + symbol) -
                    (tempCaseText.IndexOf(tempStr) + tempStr.Length));
            i++;
            CreateSerial(tempCaseText, symbol, i, diagnosisArray);
        }
        else
        {
            diagnosisArray[i] =
                tempCaseText.Substring(tempCaseText.IndexOf(tempStr) + tempStr.Length,
                    tempCaseText.Length - (tempCaseText.IndexOf(tempStr) + tempStr.Length));
        }
    }

    /// <summary>
    /// 获取具体标题
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string CaseGetTitle(string str)
    {
        // Returns the first heading found, in the fixed order 主诉, 现病史, 辅助检查, 体格检查, 诊断, or an empty
        // string. A piece headed 初步诊断: yields 诊断.
        if (str.Contains("主诉:"))
        {
            return "主诉";
        }
        else if (str.Contains("现病史:"))
        {
            return "现病史";
        }
        else if (str.Contains("辅助检查:"))
        {
            return "辅助检查";
        }
        else if (str.Contains("体格检查:"))
        {
            return "体格检查";
        }
        else if (str.Contains("诊断:"))
        {
            return "诊断";
        }
        return "";
    }

    /// <summary>
    /// 年龄单位换算天
    /// </summary>
    /// <param name="value"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    public int AgeUnitConverDay(int value, string unit)
    {
        // Fixed lengths are used: 365 days a year, 31 a month and 7 a week; 天 is already days.
        // Any other unit gives -1.
        if (unit == "天")
        {
            return value;
        }
        else if (unit == "岁")
        {
            // 2岁 gives 730 days and 3月 gives 93.
            return value * 365;
        }
        else if (unit == "月")
        {
            return value * 31;
        }
        else if (unit == "周")
        {
            return value * 7;
        }
        return -1;
    }
    #endregion
}
