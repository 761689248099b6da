namespace Zalvirio.Clash.Application.Controller.Info.HelperModels
{
    /// <summary>
    ///     展示类型信息
    /// </summary>
    public class Show
    {
        /// <summary>
        ///     Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     展示类型名称
        /// </summary>
        public string Name { get; set; }
    }
}
