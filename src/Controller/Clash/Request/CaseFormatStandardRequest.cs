namespace Zalvirio.Clash.Application.Controller.Clash.Request
{
    /// <summary>
    /// Name, Age and Sex have no defaults; format checking calls Length on them, so callers must
    /// send strings, which may be empty.
    /// </summary>
    public class CaseFormatStandardRequest
    {
        /// <summary>
        /// 病历文本
        /// </summary>
        public string CaseText { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 年龄
        /// </summary>
        public string Age { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; }
    }
}
