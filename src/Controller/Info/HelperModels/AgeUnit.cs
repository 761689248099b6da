namespace Zalvirio.Clash.Application.Controller.Info.HelperModels
{
    /// <summary>
    ///     年龄单位信息
    /// </summary>
    public class AgeUnit
    {
        /// <summary>
        ///     Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     年龄单位名称
        /// </summary>
        public string Name { get; set; }
    }
}
