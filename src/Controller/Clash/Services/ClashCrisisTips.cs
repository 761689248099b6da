/*
 * Turns free clinical text into vital-sign readings, then scores them as early-warning tips for
 * adults and for children. AnalysisVitalSignsCrisis reads a title dictionary and a unit dictionary
 * from the cache and drops the titles the caller already passed as separate text. It then splits
 * the cleaned text into clauses and takes at most one number per title from each clause, filing
 * the readings under seven fixed Chinese category keys along with the converted age.
 * GetEarlyWarningAdult and GetEarlyWarningChildren both take that dictionary and the same case
 * text. The adult path scores each category against fixed bands and adds a consciousness score;
 * the child path adds consciousness, circulation and breathing scores, each mixing readings with
 * phrases found in the text. The Async methods only wrap the synchronous ones in completed tasks,
 * and apart from the two injected helpers the class keeps no state between calls.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Application.Helper;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Furion.DependencyInjection;
using System.Collections.Generic;


namespace Zalvirio.Clash.Application.Controller.Clash.Services
{
    /// <summary>
    /// 临床危急提示服务
    /// </summary>
    public class ClashCrisisTips : ITransient, IClashCrisisTips
    {
        /// <summary>
        /// Supplies the cached title dictionary (title key to Chinese name) and unit dictionary
        /// (Chinese name to unit strings), which are read afresh at the start of every parse.
        /// </summary>
        private readonly ICustomCacheHelper _cacheHelper;
        /// <summary>
        /// Provides the age conversion and the leading-number extraction used while parsing
        /// clauses.
        /// </summary>
        private readonly IClashHelperService _helperService;
        /// <summary>
        /// Both helpers come from dependency injection. The class has no other fields, so all parse
        /// state lives in local variables and a shared instance carries nothing from one call to
        /// the next.
        /// </summary>
        public ClashCrisisTips(ICustomCacheHelper cacheHelper, IClashHelperService helperService)
        {
            _cacheHelper = cacheHelper;
            _helperService = helperService;
        }

        /// <summary>
        /// 解析生命体征异常值
        /// </summary>
        /// <param name="caseText">包含生命体征数值的文本</param>
        /// <param name="age">年龄</param>
        /// <param name="vitalSignsTextModel">传入的生命体征参数</param>
        /// <returns></returns>
        public (Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, bool ChildrenFlag) AnalysisVitalSignsCrisis(string caseText, string age, VitalSignsTextExtendedParameters vitalSignsTextModel)
        {
            // The result is built in four stages: build the title and unit lookups, keep only the
            // titles that appear in the cleaned text, work out the age and child flag, then scan
            // every clause for every kept title and record one VitalSignsCrisis per successful
            // read. tempStr is the working copy of a clause, and it is cut and edited separately
            // for each title.
            string tempStr;

            //诊疗大模型提取出来的生命体征横纲数据字典
            Dictionary<string, string> phyCheckDic = new Dictionary<string, string>();
            // Key and name are the same text here, so a match in the text always takes the key
            // path below. That path needs a unit after the key, so urine output is read only when
            // it is followed by the ML/小时 unit added further down.
            phyCheckDic.Add("排尿", "排尿"); //前端传过来的生命竖体征中固定添加的项目，横纲没有
            var vitalSignsTitles = _cacheHelper.GetValue<Dictionary<string, string>>(_cacheHelper.CacheVitalSignsTitle);
            // Dictionary.Add throws on a duplicate key, so the cached titles must not already
            // contain 排尿. If the cache returns null, the foreach throws before any parsing starts.
            foreach (var item in vitalSignsTitles)
            {
                phyCheckDic.Add(item.Key, item.Value);
            }

            // 体征解析数据字典
            Dictionary<string, List<string>> vitalSigns = new Dictionary<string, List<string>>();
            vitalSigns.Add("排尿", new List<string>() { "ML/小时" }); //前端传过来的生命竖体征中固定添加的项目，横纲没有
            // Every Chinese name used as a title value needs an entry in this dictionary, because
            // the clause scan indexes it by that name for each matching title.
            var vitalSignsUnits = _cacheHelper.GetValue<Dictionary<string, List<string>>>(_cacheHelper.CacheVitalSignsUnit);
            foreach (var item in vitalSignsUnits)
            {
                vitalSigns.Add(item.Key, item.Value);
            }

            // A sign the caller already supplies as its own text field is not parsed again from
            // the case text. Only its title keys are removed from the lookup; the unit dictionary
            // is left whole, and a null model removes nothing.
            if (vitalSignsTextModel != null)
            {
                if (!string.IsNullOrEmpty(vitalSignsTextModel.TemperatureText))
                {
                    phyCheckDic.Remove("T"); //前端传过来则移除字典中的体温
                }
                if (!string.IsNullOrEmpty(vitalSignsTextModel.BloodPressureText))
                {
                    phyCheckDic.Remove("BP"); //前端传过来则移除字典中的血压
                }
                if (!string.IsNullOrEmpty(vitalSignsTextModel.HeartRateText))
                {
                    phyCheckDic.Remove("P"); //前端传过来则移除字典中的心率
                    phyCheckDic.Remove("P@"); //前端传过来则移除字典中的心律
                    phyCheckDic.Remove("P$"); //前端传过来则移除字典中的脉搏
                }
                if (!string.IsNullOrEmpty(vitalSignsTextModel.BloodOxygenText))
                {
                    phyCheckDic.Remove("SO2"); //前端传过来则移除字典中的血氧
                    phyCheckDic.Remove("SPO2"); //前端传过来则移除字典中的血氧饱和度
                    phyCheckDic.Remove("SAO2"); //前端传过来则移除字典中的动脉血氧饱和度
                }
                if (!string.IsNullOrEmpty(vitalSignsTextModel.BloodSugarText))
                {
                    phyCheckDic.Remove("GLU"); //前端传过来则移除字典中的血糖
                }
                if (!string.IsNullOrEmpty(vitalSignsTextModel.BreathingText))
                {
                    phyCheckDic.Remove("R"); //前端传过来则移除字典中的呼吸
                }
            }

            //把病例内容中的一些文字符号等去掉
            caseText = caseText.Replace("体格检查:", "").Replace("查体:", "").Replace("专科检查:", "").Replace("专科体检:", "").Replace("体检:", "").Replace("现病史:", "")
                .Replace("\n", "").Replace("\t", "").Replace("\r", "").Replace("\u00A0", ""); //去掉一些文字符号，有时后可能会影响后续字符串的解析

            // 生命体征解析数据字典
            Dictionary<string, string> dic = phyCheckDic.Where(fr => caseText.Contains(fr.Key) || caseText.Contains(fr.Value)).ToDictionary(key => key.Key, value => value.Value);

            //计算年龄段
            var yearFlag = false;
            // Besides setting the child flag, this age is stored on every reading, and the child
            // scoring bands later compare it as years with a fraction.
            var ageValue = _helperService.VitalSignsAgeConvert(age); //年龄换算，返回带小数位的年龄
            // The child flag includes age 14 itself. It is returned even when no reading is found,
            // because the early return below passes it along too.
            if (ageValue <= 14)
            {
                yearFlag = true; //为true时是儿童
            }

            // 危急值
            var vitalSignsCrisis = new Dictionary<string, List<VitalSignsCrisis>>()
                {
                    { "体温", new List<VitalSignsCrisis>()},
                    { "血压", new List<VitalSignsCrisis>()},
                    { "血氧", new List<VitalSignsCrisis>()},
                    { "血糖", new List<VitalSignsCrisis>()},
                    { "心率", new List<VitalSignsCrisis>()},
                    { "呼吸", new List<VitalSignsCrisis>()},
                    { "排尿", new List<VitalSignsCrisis>()}
                };

            // When no title key or name occurs anywhere in the text, all seven category lists come
            // back empty. Callers can therefore always index all seven keys without a missing-key
            // check.
            if (dic.Count == 0)
            {
                return (vitalSignsCrisis, yearFlag);
            }

            // Clauses are split on Chinese and ASCII commas, question marks and semicolons, on the
            // Chinese full stop and on the enumeration comma. The ASCII dot is not a separator, so
            // decimals such as 36.5 stay whole. Spaces and colons do not split either, so one
            // clause can hold several readings, which the per-title reset of segment handles.
            foreach (var item in caseText.Split(new char[] { ',', '，', '。', '?', '、', ';', '；', '？' }, StringSplitOptions.RemoveEmptyEntries))
            {
                tempStr = item;
                // Each key starts again from the whole segment, less the keys already read, so
                // "T:39.5℃ P:125次/分 R:28次/分" gives all three readings.
                var segment = item;
                if (!tempStr.Equals("") || tempStr != null)
                {
                    // Each kept title is tried against the clause in turn, and a title yields at
                    // most one reading from any one clause.
                    foreach (var keyValue in dic)
                    {
                        tempStr = segment;
                        int flag = 0;
                        // The units of this title that occur anywhere in the clause are gathered
                        // before the match kind is known. This indexer throws KeyNotFoundException
                        // if the title's name has no unit entry.
                        var tempValues = vitalSigns[keyValue.Value].Where(e => tempStr.Contains(e)).ToList(); //横纲的英文名称为key值
                        // The key is tried before the name, so a clause holding both is read from
                        // the key, and that path requires a unit. Both tests are case-sensitive
                        // ordinal substring searches.
                        if (tempStr.Contains(keyValue.Key)) //横纲的英文名称为key值
                        {
                            flag = 1;
                        }
                        else if (tempStr.Contains(keyValue.Value)) //横纲的中午名称为value值
                        {
                            // A name match (flag 2) needs no unit. Its value window simply starts
                            // right after the first occurrence of the name in the clause.
                            flag = 2;
                        }

                        if (flag > 0)
                        {
                            // childLength is the length of whatever text matched, key or name, so
                            // that the value window begins just past it.
                            int childLength = 0;
                            int index = 0;
                            if (flag == 1)
                            {
                                int valuesLength = 0;
                                int valuesIndex = -1;
                                index = tempStr.IndexOf(keyValue.Key);
                                // When several units occur in the clause, the loop leaves
                                // valuesIndex and valuesLength from the last unit in list order,
                                // not from the unit nearest the key. A unit that appears only
                                // before the key gives -1.
                                foreach (var value in tempValues)
                                {
                                    valuesIndex = tempStr.IndexOf(value, index);
                                    valuesLength = value.Length;
                                }
                                // The unit is searched from the key on, so this skips the key when
                                // no unit follows it (valuesIndex stays -1); a key name matched
                                // without any unit is not parsed.
                                if (index > valuesIndex)
                                {
                                    continue;
                                }
                                // The segment is cut from the key to just after the unit, then the
                                // key is searched again inside the cut text, so index becomes 0.
                                // Example: "BP120/80mmHg" with unit "mmHg" keeps the whole segment.
                                tempStr = tempStr.Substring(index, (valuesIndex + valuesLength) - index); //截取相应单位的位置
                                childLength = keyValue.Key.Length;
                                index = tempStr.IndexOf(keyValue.Key); //截取标题的位置
                            }
                            else if (flag == 2)
                            {
                                childLength = keyValue.Value.Length;
                                index = tempStr.IndexOf(keyValue.Value); //截取标题的位置
                            }

                            var temp = "";

                            // Blood pressure gets a wider window than the other signs because its
                            // value holds two numbers and a slash.
                            if (keyValue.Value == "血压")
                            {
                                //血压可能带有汉字
                                if ((tempStr.Length - (index + childLength)) >= 10)
                                {
                                    // The window is the first 10 characters after the title, or
                                    // all that remain when 6 to 9 are left. With fewer than 6
                                    // left, temp stays empty and the split check below skips the
                                    // title. Example: after the cut, BP120/80mmHg leaves 10
                                    // characters, so temp becomes 120/80mmHg.
                                    temp = tempStr.Substring(index + childLength, 10);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 9)
                                {
                                    temp = tempStr.Substring(index + childLength, 9);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 8)
                                {
                                    temp = tempStr.Substring(index + childLength, 8);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 7)
                                {
                                    temp = tempStr.Substring(index + childLength, 7);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 6)
                                {
                                    temp = tempStr.Substring(index + childLength, 6);
                                }
                            }
                            else
                            {
                                //血氧单独解析
                                if ((tempStr.Length - (index + childLength)) >= 7)
                                {
                                    // With 7 or more characters left, a clause that mentions 最高 or
                                    // 最低 anywhere takes 7 characters and deletes those words, so a
                                    // window like 最低88% starts with the number. Otherwise the
                                    // first 5 characters are taken.
                                    if (tempStr.Contains("最低") || tempStr.Contains("最高"))
                                    {
                                        temp = tempStr.Substring(index + childLength, 7).Replace("最高", "").Replace("最低", "");
                                    }
                                    else
                                    {
                                        if ((tempStr.Length - (index + childLength)) >= 5)
                                        {
                                            temp = tempStr.Substring(index + childLength, 5);
                                        }
                                        else if ((tempStr.Length - (index + childLength)) >= 4)
                                        {
                                            temp = tempStr.Substring(index + childLength, 4);
                                        }
                                        else if ((tempStr.Length - (index + childLength)) >= 3)
                                        {
                                            temp = tempStr.Substring(index + childLength, 3);
                                        }
                                        else if ((tempStr.Length - (index + childLength)) >= 2)
                                        {
                                            temp = tempStr.Substring(index + childLength, 2);
                                        }
                                    }
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 5)
                                {
                                    // With fewer than 7 characters left, the window is as many
                                    // characters as remain, capped at 5; fewer than 2 leaves temp
                                    // empty. Example: 4 characters left, such as 125次, give a
                                    // 4-character window.
                                    temp = tempStr.Substring(index + childLength, 5);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 4)
                                {
                                    temp = tempStr.Substring(index + childLength, 4);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 3)
                                {
                                    temp = tempStr.Substring(index + childLength, 3);
                                }
                                else if ((tempStr.Length - (index + childLength)) >= 2)
                                {
                                    temp = tempStr.Substring(index + childLength, 2);
                                }
                            }

                            // A window holding 年, 月, 日 or 天 is dropped, so dates and durations
                            // written after a title are not taken as readings.
                            if (!(temp.Length > 0 && (temp.Contains("年") || temp.Contains("月") || temp.Contains("日") || temp.Contains("天"))))
                            {
                                double numValue = 0;
                                // For blood pressure only the part before the first slash, the
                                // systolic number, becomes numValue. The adult blood-pressure
                                // bands compare that number alone.
                                if (keyValue.Value == "血压")
                                {
                                    string[] temp2 = temp.Split('/');
                                    if (temp2.Length < 2)
                                    {
                                        continue;
                                    }
                                    // The pattern keeps only digits and dots, so units and Chinese
                                    // characters are stripped from both halves. Example: 80mmHg
                                    // becomes 80.
                                    string value1 = System.Text.RegularExpressions.Regex.Replace(temp2[0], @"[^\d.\d]", "");
                                    string value2 = System.Text.RegularExpressions.Regex.Replace(temp2[1], @"[^\d.\d]", "");
                                    if (value1.Length == 0 || value2.Length == 0)
                                    {
                                        continue;
                                    }
                                    numValue = Convert.ToDouble(value1);
                                    Convert.ToDouble(value2); //后面temp2[1]直接当数字使用，则需要先判断此处能否转换
                                }
                                else
                                {
                                    //目前含角标的只有SpO2Sub
                                    // The first number in the window is read, so a full stop
                                    // written after it ("体温36.5.脉搏") is not taken in.
                                    var len1 = _helperService.SplitFrontNumber(temp);
                                    // The number must start at the first or second character of
                                    // the window. One separator such as a colon after the title is
                                    // allowed, but a window where other text comes before the
                                    // number is skipped.
                                    if (len1.Length == 0 || temp.IndexOf(len1) > 1)
                                    {
                                        continue;
                                    }
                                    numValue = Convert.ToDouble(len1);
                                }

                                // Only a window holding at least one digit or dot is recorded as a
                                // reading.
                                if (System.Text.RegularExpressions.Regex.Replace(temp, @"[^\d.\d]", "").Length > 0)
                                {
                                    var tempStr2 = tempStr;

                                    //过滤异常横线Title有多种写法，大模型只返回一种
                                    if (flag == 1)
                                    {
                                        // This removes the English key from the working segment
                                        // and from the rest of the segment, so a shorter key (P in
                                        // BP) does not read it again. OriginalText keeps the copy
                                        // taken just before, so the reported text still includes
                                        // the key.
                                        tempStr = tempStr.Replace(keyValue.Key, "");
                                        segment = segment.Replace(keyValue.Key, "");
                                    }

                                    string key;
                                    // Readings are grouped under the seven fixed keys. Two oxygen
                                    // names are filed under 血氧, and rhythm and pulse under 心率. Any
                                    // other title name must equal one of the seven keys, or the
                                    // indexer below throws KeyNotFoundException.
                                    if (keyValue.Value == "血氧饱和度" || keyValue.Value == "血氧@")
                                    {
                                        key = "血氧";
                                    }
                                    else if (keyValue.Value == "心律" || keyValue.Value == "脉搏")
                                    {
                                        key = "心率";
                                    }
                                    else
                                    {
                                        key = keyValue.Value;
                                    }

                                    // Each reading carries the age, so child scoring can choose
                                    // its bands per reading. OriginalText is the clause text (cut
                                    // to key and unit on the key path) as it stood before the key
                                    // was removed.
                                    vitalSignsCrisis[key].Add(new VitalSignsCrisis
                                    {
                                        AgeValue = ageValue,
                                        OriginalText = tempStr2,
                                        ValueOne = numValue,
                                    });
                                }
                            }
                        }
                    }
                }
            }

            // Each list keeps readings in the order they were found, so a sign named in several
            // clauses adds several entries and the scorers pick the worst one.
            return (vitalSignsCrisis, yearFlag);
        }

        /// <summary>
        /// 解析生命体征异常值(异步)
        /// </summary>
        /// <param name="caseText">包含生命体征数值的文本</param>
        /// <param name="age">年龄</param>
        /// <param name="vitalSignsTextModel">传入的生命体征参数</param>
        /// <returns></returns>
        public async Task<(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, bool ChildrenFlag)> AnalysisVitalSignsCrisisAsync(string caseText, string age, VitalSignsTextExtendedParameters vitalSignsTextModel)
        {
            // Task.FromResult wraps an already finished result, so the parse runs synchronously on
            // the calling thread before the task is returned.
            return await Task.FromResult(AnalysisVitalSignsCrisis(caseText, age, vitalSignsTextModel));
        }

        /// <summary>
        /// 获取早期预警分数-成人
        /// </summary>
        /// <param name="vitalSignsCrisis">生命体征解析结果</param>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public WarningTipsModel GetEarlyWarningAdult(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Sums one score for each vital-sign category plus one consciousness score, and lists
            // the text behind every item that scored. Within a category only the worst reading
            // counts, and on a tie the first reading met is kept. Example: 体温 39 (2 points) and 心率
            // 125 (2 points) with no consciousness phrase total 4 and give the first tip.
            var result = new WarningTipsModel();
            var score = 0;
            var tempStr = "";
            //遍历危急值
            foreach (var item in vitalSignsCrisis)
            {
                if (item.Value.Count != 0)
                {
                    // score and tempStr are reset for every category, so one category's worst
                    // reading never carries over into the next.
                    score = 0;
                    tempStr = "";
                    //解析危急值
                    foreach (var crisis in item.Value)
                    {
                        int temp2 = GetVitalSignsCrisisAdultScore(item.Key, crisis.ValueOne);
                        if (temp2 > score)
                        {
                            score = temp2;
                            tempStr = crisis.OriginalText;
                        }
                    }
                    if (score > 0)
                    {
                        result.TotalScore += score;
                        result.WarningList.Add(new WarningTipsHelp
                        {
                            OriginalText = tempStr,
                        });
                    }
                }
            }

            // Consciousness phrases are checked from most to least severe, and only the first tier
            // found is scored, adding 3, 2 or 1. The listed text is the first phrase of that tier
            // present in the case text.
            if (caseText.Contains("对声音及疼痛无反应") || caseText.Contains("对任何刺激均无反应"))
            {
                result.TotalScore += 3;
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = (caseText.Contains("对声音及疼痛无反应") ? "对声音及疼痛无反应" : "对任何刺激均无反应"),
                });
            }
            else if (caseText.Contains("对疼痛有反应") || caseText.Contains("对疼痛刺激有反应") || caseText.Contains("对刺痛有反应"))
            {
                result.TotalScore += 2;
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = (caseText.Contains("对疼痛有反应") ? "对疼痛有反应" : caseText.Contains("对疼痛刺激有反应") ? "对疼痛刺激有反应" : "对刺痛有反应"),
                });
            }
            else if (caseText.Contains("对声音有反应") || caseText.Contains("对呼唤有反应") || caseText.Contains("对呼叫有反应"))
            {
                result.TotalScore += 1;
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = (caseText.Contains("对声音有反应") ? "对声音有反应" : caseText.Contains("对呼唤有反应") ? "对呼唤有反应" : "对呼叫有反应"),
                });
            }

            // Totals of 0 to 3 leave TipsText unset here, even though the warning list may already
            // hold scored items.
            if (result.TotalScore == 4)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。患者病情可能恶化，建议：密切观察病情，提高监测频率。";
            }
            else if (result.TotalScore >= 5 && result.TotalScore <= 7)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。患者病情重，潜在风险大，建议：建立并保持静脉通路，重点观察，至少1h监测1次病人生命体症。";
            }
            else if (result.TotalScore >= 8)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。患者病情危重，建议：至少建立2条静脉通路，做好抢救准备。";
            }

            return result;
        }

        /// <summary>
        /// 获取早期预警分数-成人(异步)
        /// </summary>
        /// <param name="vitalSignsCrisis">生命体征解析结果</param>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public async Task<WarningTipsModel> GetEarlyWarningAdultAsync(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Same synchronous wrapping as the parse: the adult score is fully computed before the
            // completed task is returned.
            return await Task.FromResult(GetEarlyWarningAdult(vitalSignsCrisis, caseText));
        }

        /// <summary>
        /// Maps one adult reading to 0 to 3 points using fixed bands per Chinese category name. An
        /// unknown name, or a value in the normal range, scores 0.
        /// </summary>
        public int GetVitalSignsCrisisAdultScore(string titleName, double valueOne)
        {
            var result = 0;
            //数值比对
            if (titleName.Equals("体温"))
            {
                // 35 or below, or 38.6 and above, scores 2. Strictly between 35 and 36, or
                // strictly between 38 and 38.6, scores 1. From 36 through 38 scores 0.
                if (valueOne <= 35 || valueOne >= 38.6)
                {
                    result = 2; //重症
                }
                else if ((valueOne > 35 && valueOne < 36) || (valueOne > 38 && valueOne < 38.6))
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("呼吸"))
            {
                // 30 and above scores 3; 8 or below, or 21 to 29, scores 2; 15 to 20 scores 1; 9
                // to 14 scores 0. Example: a rate of 24 scores 2.
                if (valueOne >= 30)
                {
                    result = 3; //危重症
                }
                else if (valueOne <= 8 || (valueOne >= 21 && valueOne <= 29))
                {
                    result = 2; //重症
                }
                else if (valueOne >= 15 && valueOne <= 20)
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("心率") || titleName.Equals("心律"))
            {
                // 130 and above scores 3; 40 or below, or 111 to 129, scores 2; 41 to 50, or 101
                // to 110, scores 1; 51 to 100 scores 0.
                if (valueOne >= 130)
                {
                    result = 3; //危重症
                }
                else if (valueOne <= 40 || (valueOne >= 111 && valueOne <= 129))
                {
                    result = 2; //重症
                }
                else if ((valueOne >= 41 && valueOne <= 50) || (valueOne >= 101 && valueOne <= 110))
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("血压"))
            {
                // The value is the systolic number: 70 or below scores 3, 71 to 80 or 200 and
                // above scores 2, and 81 to 100 scores 1.
                if (valueOne <= 70)
                {
                    result = 3; //危重症
                }
                else if ((valueOne >= 71 && valueOne <= 80) || valueOne >= 200)
                {
                    result = 2; //重症
                }
                else if (valueOne >= 81 && valueOne <= 100)
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("血氧"))
            {
                // 84 or below scores 3, 85 to 89 scores 2, 90 to 95 scores 1, and above 95 scores
                // 0.
                if (valueOne <= 84)
                {
                    result = 3; //危重症
                }
                else if (valueOne >= 85 && valueOne <= 89)
                {
                    result = 2; //重症
                }
                else if (valueOne >= 90 && valueOne <= 95)
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("血糖"))
            {
                // A value of exactly 3.4 meets the 2-point test first, so it scores 2 rather than
                // 1.
                if (valueOne <= 2.8)
                {
                    result = 3; //危重症
                }
                else if (valueOne >= 2.9 && valueOne <= 3.4)
                {
                    result = 2; //重症
                }
                else if (valueOne >= 3.4 && valueOne <= 3.8)
                {
                    result = 1; //轻症
                }
            }
            else if (titleName.Equals("排尿"))
            {
                // Urine output below 30 scores 2; no other band applies to it.
                if (valueOne < 30)
                {
                    result = 2; //重症
                }
            }
            return result;
        }

        /// <summary>
        /// 获取早期预警分数-儿童
        /// </summary>
        /// <param name="vitalSignsCrisis">生命体征解析结果</param>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public WarningTipsModel GetEarlyWarningChildren(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Adds three system scores (consciousness, circulation, breathing), each 0 to 3, so
            // the total runs from 0 to 9. seriousScore counts the findings marked critical.
            // Example: 昏迷 alone gives 3 points and one critical finding, so the most urgent tip is
            // chosen instead of the 3-point one.
            var seriousScore = 0; //危重症分数
            var result = new WarningTipsModel();

            //意识状态得分解析
            var (conScore, conSerious, conTempStr) = GetConsciousnessScore(caseText);
            result.TotalScore += conScore;
            seriousScore += conSerious;
            // A system's text is listed only when that system scored. Its critical count is added
            // regardless of the text.
            if (conScore > 0 && !string.IsNullOrEmpty(conTempStr))
            {
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = conTempStr,
                });
            }
            //循环系统状态得分解析
            var (circScore, circSerious, circTempStr) = GetCirculatorySystemScore(vitalSignsCrisis, caseText);
            result.TotalScore += circScore;
            seriousScore += circSerious;
            if (circScore > 0 && !string.IsNullOrEmpty(circTempStr))
            {
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = circTempStr,
                });
            }
            //呼吸系统状态得分解析
            var (respScore, respSerious, respTempStr) = GetRespiratorySystemScore(vitalSignsCrisis, caseText);
            result.TotalScore += respScore;
            seriousScore += respSerious;
            if (respScore > 0 && !string.IsNullOrEmpty(respTempStr))
            {
                result.WarningList.Add(new WarningTipsHelp
                {
                    OriginalText = respTempStr,
                });
            }

            // The critical test comes first, so the 3-point and 2-point tips apply only when
            // nothing was critical. Every total gets a tip on this path, unlike the adult path.
            if (result.TotalScore >= 4 || seriousScore > 0)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。建议：至少15min监测生命体征1次，医嘱由普通病情改为病重或病危,备抢救车、抢救设备或转监护室。";
            }
            else if (result.TotalScore == 3)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。建议：至少30min监测生命体征1次，请调整护理级别为一级护理。";
            }
            else if (result.TotalScore == 2)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。建议：至少1h监测生命体征1次，考虑是否存在疼痛、发热、计算液体平衡、尿量。";
            }
            else if (result.TotalScore < 2)
            {
                result.TipsText = $"早期预警评分：{result.TotalScore}分。建议：无需处理，继续观察。";
            }

            return result;
        }

        /// <summary>
        /// 获取早期预警分数-儿童(异步)
        /// </summary>
        /// <param name="vitalSignsCrisis">生命体征解析结果</param>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public async Task<WarningTipsModel> GetEarlyWarningChildrenAsync(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Same synchronous wrapping: the child score is fully computed before the completed
            // task is returned.
            return await Task.FromResult(GetEarlyWarningChildren(vitalSignsCrisis, caseText));
        }

        /// <summary>
        /// 获取意识状态评分
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public (int score, int serious, string tempStr) GetConsciousnessScore(string caseText)
        {
            // Checks tiers from most to least severe and stops at the first match. The tiers give
            // 3 points with one critical finding, 2 points, or 1 point. tempStr is the first
            // phrase of the matched tier present in the text.
            int score = 0;
            int serious = 0;
            string tempStr = "";
            if (caseText.Contains("昏睡") || caseText.Contains("昏迷") || caseText.Contains("疼痛反应下降"))
            {
                score = 3;
                serious++;
                tempStr = (caseText.Contains("昏睡") ? "昏睡" : caseText.Contains("昏迷") ? "昏迷" : "疼痛反应下降");
            }
            else if (caseText.Contains("易激惹"))
            {
                score = 2;
                tempStr = "易激惹";
            }
            else if (caseText.Contains("嗜睡") || caseText.Contains("倦怠"))
            {
                score = 1;
                tempStr = (caseText.Contains("嗜睡") ? "嗜睡" : "倦怠");
            }
            return (score, serious, tempStr);
        }

        /// <summary>
        /// 获取循环系统评分
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public (int score, int serious, string tempStr) GetCirculatorySystemScore(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Starts from the worst heart-rate score, then lets skin-colour and capillary-refill
            // phrases raise the score but never lower it. The 3 tier applies unless the score is
            // already 3, the 2 tier only below 2, and the 1 tier only at 0. Each critical heart
            // reading adds one to serious, and so does a 3-tier phrase.
            var score = 0;
            var serious = 0;
            string tempStr = "";
            // The highest heart-rate score is kept, with the text of the reading that gave it.
            foreach (var heartValue in vitalSignsCrisis["心率"])
            {
                var (tempScore, isSerious) = GetVitalSignsCrisisChildrenScore("心率", heartValue.ValueOne, heartValue.AgeValue, caseText);
                if (isSerious)
                {
                    serious++;
                }
                if (score < tempScore)
                {
                    score = tempScore;
                    tempStr = heartValue.OriginalText;
                }
            }
            // When a phrase raises the score, tempStr switches from the heart-rate text to that
            // phrase. Example: a heart-rate score of 2 plus CRT≥5S in the text gives 3, with
            // CRT≥5S listed.
            if (score != 3 && (caseText.Contains("肤色青紫伴有花斑") || caseText.Contains("皮肤青紫和花斑") || caseText.Contains("面色苍灰、花斑") || caseText.Contains("CRT≥5S") || caseText.Contains("毛细血管充盈时间≥5S")))
            {
                score = 3;
                serious++;
                tempStr = (caseText.Contains("肤色青紫伴有花斑") ? "肤色青紫伴有花斑" : caseText.Contains("皮肤青紫和花斑") ? "皮肤青紫和花斑" : (caseText.Contains("面色苍灰、花斑") ? "面色苍灰、花斑" : (caseText.Contains("CRT≥5S") ? "CRT≥5S" : "毛细血管充盈时间≥5S")));
            }
            else if (score < 2 && (caseText.Contains("肤色灰白") || caseText.Contains("皮肤灰白") || caseText.Contains("皮肤苍灰") || caseText.Contains("CRT4-5S") || caseText.Contains("毛细血管充盈时间4-5S")))
            {
                score = 2;
                tempStr = (caseText.Contains("肤色灰白") ? "肤色灰白" : caseText.Contains("皮肤灰白") ? "皮肤灰白" : (caseText.Contains("皮肤苍灰") ? "皮肤苍灰" : (caseText.Contains("CRT4-5S") ? "CRT4-5S" : "毛细血管充盈时间4-5S")));
            }
            else if (score == 0 && (caseText.Contains("肤色苍白") || caseText.Contains("皮肤苍白") || caseText.Contains("皮肤发白") || caseText.Contains("CRT3—4S") || caseText.Contains("CRT3-4S") || caseText.Contains("毛细血管充盈时间3-4S")))
            {
                score = 1;
                tempStr = (caseText.Contains("肤色苍白") ? "肤色苍白" : caseText.Contains("皮肤苍白") ? "皮肤苍白" : (caseText.Contains("皮肤发白") ? "皮肤发白" : (caseText.Contains("CRT3—4S") ? "CRT3—4S" : caseText.Contains("CRT3-4S") ? "CRT3-4S" : "毛细血管充盈时间3-4S")));
            }

            return (score, serious, tempStr);
        }

        /// <summary>
        /// 获取呼吸状态/呼吸功能评分
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public (int score, int serious, string tempStr) GetRespiratorySystemScore(Dictionary<string, List<VitalSignsCrisis>> vitalSignsCrisis, string caseText)
        {
            // Follows the same pattern as the circulatory score, using breathing readings first
            // and then oxygen-therapy and chest-retraction phrases as the three tiers.
            var score = 0;
            var serious = 0;
            string tempStr = "";
            foreach (var breatheValue in vitalSignsCrisis["呼吸"])
            {
                var (tempScore, isSerious) = GetVitalSignsCrisisChildrenScore("呼吸", breatheValue.ValueOne, breatheValue.AgeValue, caseText);
                if (isSerious)
                {
                    serious++;
                }
                if (score < tempScore)
                {
                    score = tempScore;
                    tempStr = breatheValue.OriginalText;
                }
            }
            // Example: a breathing score of 1 plus 三凹征 in the text gives 2. A 3-tier phrase raises
            // any score below 3 and counts as one critical finding.
            if (score != 3 && (caseText.Contains("吸氧浓度≥50%") || caseText.Contains("FiO2≥50%") || caseText.Contains("吸氧分数≥50%") || caseText.Contains("吸氧流量8L/MIN") || caseText.Contains("高流量吸氧")))
            {
                score = 3;
                serious++;
                tempStr = (caseText.Contains("吸氧浓度≥50%") ? "吸氧浓度≥50%" : caseText.Contains("FiO2≥50%") ? "FiO2≥50%" : caseText.Contains("吸氧分数≥50%") ? "吸氧分数≥50%" : caseText.Contains("吸氧流量8L/MIN") ? "吸氧流量8L/MIN" : "高流量吸氧");
            }
            else if (score < 2 && (caseText.Contains("有吸气性凹陷") || caseText.Contains("三凹征") || caseText.Contains("吸氧浓度≥40%") || caseText.Contains("FiO2≥40%") || caseText.Contains("吸氧分数≥40%") || caseText.Contains("吸氧流量6L/MIN") || caseText.Contains("中等流量吸氧")))
            {
                score = 2;
                tempStr = (caseText.Contains("有吸气性凹陷") ? "有吸气性凹陷" : caseText.Contains("三凹征") ? "三凹征" : caseText.Contains("吸氧浓度≥40%") ? "吸氧浓度≥40%" : caseText.Contains("FiO2≥40%") ? "FiO2≥40%" : caseText.Contains("吸氧分数≥40%") ? "吸氧分数≥40%" : caseText.Contains("吸氧流量6L/MIN") ? "吸氧流量6L/MIN" : "中等流量吸氧");
            }
            else if (score == 0 && (caseText.Contains("吸氧浓度≥30%") || caseText.Contains("FiO2≥30%") || caseText.Contains("吸氧分数≥30%") || caseText.Contains("吸氧流量3L/MIN") || caseText.Contains("低流量吸氧")))
            {
                score = 1;
                tempStr = (caseText.Contains("吸氧浓度≥30%") ? "吸氧浓度≥30%" : caseText.Contains("FiO2≥30%") ? "FiO2≥30%" : caseText.Contains("吸氧分数≥30%") ? "吸氧分数≥30%" : caseText.Contains("吸氧流量3L/MIN") ? "吸氧流量3L/MIN" : "低流量吸氧");
            }

            return (score, serious, tempStr);
        }

        /// <summary>
        /// 儿童不同体征危急指数，得到对应得分及是否属于危重症
        /// </summary>
        /// <param name="titleName"></param>
        /// <param name="valueOne"></param>
        /// <param name="ageValue"></param>
        /// <param name="caseText"></param>
        /// <returns></returns>
        public (int score, bool isScrious) GetVitalSignsCrisisChildrenScore(string titleName, double valueOne, double ageValue, string caseText)
        {
            // Returns 0 to 3 points and a critical flag for one child reading. Bounds are chosen
            // from age bands in years, and the result depends on how far the value lies outside
            // them.
            var score = 0;
            var isScrious = false;
            // The heart-rate bands are also reused for breathing. heartValue is the lower and
            // heartValue2 the upper normal bound; the bands run on from one another, so every
            // child age has bounds.
            var heartValue = 0;
            var heartValue2 = 0;
            if (titleName.Equals("心率") || titleName.Equals("心律"))
            {
                // Age is in years with a fraction, so 0.01 marks about 28 days. Month ages of 12
                // and more (0.12 to below 1) take the 1-3 year band, and an age between whole
                // years such as 3.5 takes the band above it.
                if (ageValue <= 0.01) //0-28天新生儿
                {
                    heartValue = 120;
                    heartValue2 = 140;
                }
                else if (ageValue > 0.01 && ageValue <= 0.11) // 1-3个月
                {
                    heartValue = 110;
                    heartValue2 = 130;
                }
                else if (ageValue > 0.11 && ageValue <= 3) //1-3岁
                {
                    heartValue = 100;
                    heartValue2 = 120;
                }
                else if (ageValue > 3 && ageValue <= 7) //4-7岁
                {
                    heartValue = 80;
                    heartValue2 = 100;
                }
                else if (ageValue > 7 && ageValue <= 14) //8-14岁
                {
                    heartValue = 70;
                    heartValue2 = 90;
                }


                // Critical low heart rate by age: under 1 year 100, 1 to 6 years 80, over 6 to 14
                // years 60. A rate below this minimum is critical.
                int heartValue3 = 0; //危重症的最大值，心率大于此值属于危重症
                if (ageValue < 1) //小于1岁，新生儿和婴儿
                {
                    heartValue3 = 100;
                }
                else if (ageValue >= 1 && ageValue <= 6) //1-6岁
                {
                    heartValue3 = 80;
                }
                else if (ageValue > 6 && ageValue <= 14) //6-14岁
                {
                    heartValue3 = 60;
                }

                // Example: at 2 years the upper bound is 120, so 150 scores 3 and 140 scores 2.
                if (valueOne - heartValue2 >= 30)
                {
                    score = 3;
                    isScrious = true;
                }
                else if (valueOne < heartValue3)
                {
                    // Example: at 10 years the minimum is 60, so a rate of 55 scores 3 and is
                    // critical. At the same age the upper bound is 90, so 112 is 22 above it and
                    // scores 2.
                    score = 3;
                    isScrious = true;
                }
                else if (valueOne - heartValue2 >= 20)
                {
                    score = 2;
                }
            }
            else if (titleName.Equals("呼吸"))
            {
                // Breathing bounds use the same age bands as heart rate: 40 to 45, 30 to 40, 25 to
                // 30, 20 to 25, and 18 to 20.
                if (ageValue <= 0.01) //0-28天新生儿
                {
                    heartValue = 40;
                    heartValue2 = 45;
                }
                else if (ageValue > 0.01 && ageValue <= 0.11) // 1-3个月
                {
                    heartValue = 30;
                    heartValue2 = 40;
                }
                else if (ageValue > 0.11 && ageValue <= 3) //1-3岁
                {
                    heartValue = 25;
                    heartValue2 = 30;
                }
                else if (ageValue > 3 && ageValue <= 7) //4-7岁
                {
                    heartValue = 20;
                    heartValue2 = 25;
                }
                else if (ageValue > 7 && ageValue <= 14) //8-14岁
                {
                    heartValue = 18;
                    heartValue2 = 20;
                }


                // A rate more than 5 below the lower bound scores 3 and is critical only when the
                // text mentions chest retraction. Without such a phrase the reading scores 0, and
                // the high-rate tests are not tried. Example: at 5 years (bounds 20 to 25), 14
                // with 三凹征 scores 3.
                if (heartValue - 5 > valueOne)
                {
                    if (caseText.Contains("胸骨凹陷") || caseText.Contains("三凹征"))
                    {
                        score = 3;
                        isScrious = true;
                    }
                }
                else if (valueOne - heartValue2 >= 20)
                {
                    // High breathing rates score by their distance above the upper bound. At 5
                    // years, 46 is 21 above 25 and scores 2, while 36 is 11 above and scores 1. A
                    // high rate never scores 3 here.
                    score = 2;
                }
                else if (valueOne - heartValue2 >= 10)
                {
                    score = 1;
                }
            }

            // isScrious is true only alongside a 3-point result, and the system-score methods
            // count each such result as one critical finding.
            return (score, isScrious);
        }
    }
}
