namespace Zalvirio.Clash.Application.Controller.Info.HelperModels
{
    /// <summary>
    ///     剂量单位信息
    /// </summary>
    public class DruUnit
    {
        /// <summary>
        ///     Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     剂量单位名称
        /// </summary>
        public string Name { get; set; }
    }
}
