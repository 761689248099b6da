/*
 * Text helpers for case records. They detect and parse Chinese numerals, cut text between two
 * markers, convert full-width characters to half-width, and find the first duration in a text and
 * turn it into days. TimeConvert relies on ParseCnToInt and on the shared digit string for numbers
 * written in Chinese.
 */
using Furion.DependencyInjection;
using System.Text;
using System.Text.RegularExpressions;

namespace Zalvirio.Clash.Application.Helper.CommonHelper
{
    /// <summary>
    /// 普通帮助器
    /// </summary>
    public class CustomCommonHelper : ICustomCommonHelper, ITransient
    {
        /// <summary>
        /// The order of this string matters. ParseCnToInt maps each character's index to its value,
        /// and TimeConvert places these characters in a regex class, so reordering or adding
        /// entries changes both.
        /// </summary>
        private const string ChineseDigits = "零〇一二两三四五六七八九";

        public bool IsChineseDigit(char single)
        {
            return ChineseDigits.Contains(single) || "十百千万".Contains(single);
        }

        /// <summary>
        /// Digits wait in number until a unit multiplies them into section, and characters that are
        /// neither digits nor units are skipped. For example, 三百二十五 becomes 300, then 320, and the
        /// trailing 5 gives 325.
        /// </summary>
        public int ParseCnToInt(string cnum)
        {
            int result = 0, section = 0, number = 0;
            foreach (var c in cnum)
            {
                var digit = ChineseDigits.IndexOf(c);
                if (digit >= 0)
                {
                    // 零和〇为0, 两同二
                    number = digit switch { 0 or 1 => 0, 2 => 1, 3 or 4 => 2, _ => digit - 2 };
                }
                else if (c == '万')
                {
                    // 万 scales everything seen so far by ten thousand. For example, with 一万二千 the
                    // result becomes 10000, and 二千 then adds 2000 to give 12000.
                    result = (result + section + number) * 10000;
                    section = number = 0;
                }
                else
                {
                    var unit = c switch { '十' => 10, '百' => 100, '千' => 1000, _ => 0 };
                    if (unit == 0)
                    {
                        continue;
                    }
                    // A bare 十 counts as ten, so 十二 gives 10 + 2 = 12.
                    section += (number == 0 && unit == 10 ? 1 : number) * unit;
                    number = 0;
                }
            }
            return result + section + number;
        }

        /// <summary>
        /// 取 oneText 之后、其后第一个 twoText 之前的文本; 任一标记不存在时返回空
        /// </summary>
        public string SplitCentralSection(string original, string oneText, string twoText)
        {
            var start = original.IndexOf(oneText, StringComparison.Ordinal);
            if (start < 0)
            {
                return "";
            }
            start += oneText.Length;
            // Searching from the end of oneText keeps the two markers from overlapping. For
            // example, a[b]c with [ and ] gives b.
            var end = original.IndexOf(twoText, start, StringComparison.Ordinal);
            return end < 0 ? "" : original.Substring(start, end - start);
        }

        public string ToDBC(string input)
        {
            var builder = new StringBuilder(input.Length);
            foreach (var c in input)
            {
                // The ideographic space becomes a plain space, and U+FF01 to U+FF5E shift by
                // 0xFEE0 to ASCII. For example, U+FF21 becomes A.
                builder.Append(c == '\u3000' ? ' ' : c > '\uFF00' && c < '\uFF5F' ? (char)(c - 0xFEE0) : c);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 取文本中第一个时间(数字或中文数字加 小时/天/日/周/月/年), 折算成天数, 并返回该时间文本
        /// </summary>
        public (int, string) TimeConvert(string caseText)
        {
            // Only the first match counts. Chinese numbers here accept 十 and 百 but not 千 or 万.
            var match = Regex.Match(caseText, $"([0-9]+|[{ChineseDigits}十百]+)(小时|天|日|周|星期|个月|月|年)");
            if (!match.Success)
            {
                return (0, "");
            }
            var number = char.IsAsciiDigit(match.Groups[1].Value[0]) ? int.Parse(match.Groups[1].Value) : ParseCnToInt(match.Groups[1].Value);
            // This uses integer arithmetic. 36小时 gives 1 day and anything under 24 hours gives 0,
            // 两周 gives 14, and 日 and 天 keep the number as it is.
            var days = match.Groups[2].Value switch
            {
                "小时" => number / 24,
                "周" or "星期" => number * 7,
                "个月" or "月" => number * 30,
                "年" => number * 365,
                _ => number
            };
            return (days, match.Value);
        }

        public bool IsContainDigit(string text)
        {
            return Regex.IsMatch(text, "[0-9]");
        }
    }
}
