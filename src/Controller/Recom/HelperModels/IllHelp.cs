namespace Zalvirio.Clash.Application.Controller.Recom.HelperModels
{
    /// <summary>
    /// Gender, IsPregnancy and the age bounds describe who the illness applies to.
    /// </summary>
    public class IllHelp
    {
        public int Id { get; set; }
        public string ICD { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 性别(0 通用 1 男 2 女)
        /// </summary>
        public int Gender { get; set; }
        /// <summary>
        /// 0 非限制 1 孕妇
        /// </summary>
        public int IsPregnancy { get; set; }

        /// <summary>
        /// 适用最小年龄
        /// </summary>
        public int MinAge { get; set; }
        /// <summary>
        /// 适用最大年龄
        /// </summary>
        public int MaxAge { get; set; }
        /// <summary>
        /// 0 包含  1 仅限维 2 除维 （保留，目前全是 0)
        /// </summary>
        public int TWType { get; set; }

        /// <summary>
        /// 疾病分类（内科疾病 .....）
        /// </summary>
        public string IllType { get; set; }
    }
}
