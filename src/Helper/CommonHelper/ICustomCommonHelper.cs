namespace Zalvirio.Clash.Application.Helper.CommonHelper
{
    /// <summary>
    /// 普通帮助器
    /// </summary>
    public interface ICustomCommonHelper
    {
        /// <summary>
        /// 判断是否是中文数字
        /// </summary>
        /// <param name="single"></param>
        /// <returns></returns>
        bool IsChineseDigit(char single);

        /// <summary>
        /// 中文数字转阿拉伯数字
        /// </summary>
        /// <param name="cnum"></param>
        /// <returns></returns>
        int ParseCnToInt(string cnum);

        /// <summary>
        /// Takes the original text and two marker strings, and returns a string.
        /// </summary>
        string SplitCentralSection(string original, string oneText, string twoText);
        /// <summary>
        /// 文本转换半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string ToDBC(string input);

        /// <summary>
        /// 时间将所有时间转天
        /// </summary>
        /// <param name="caseText"></param>
        /// <returns></returns>
        (int,string) TimeConvert(string caseText);

        /// <summary>
        /// 判断是否包含数字
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        bool IsContainDigit(string text);

    }
}
