namespace Zalvirio.Clash.Application.Controller.Info.HelperModels
{
    /// <summary>
    ///     小项信息
    /// </summary>
    public class MinorItem
    {
        /// <summary>
        ///     Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     小项名称
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        ///     数据库表名称
        /// </summary>
        public string TblName { get; set; } = "";
    }
}
