using Zalvirio.Clash.Application.Controller.Clash.Response;

namespace Zalvirio.Clash.Application.Helper.Enums
{
    /// <summary>
    /// 展示类型
    /// </summary>

    public enum ShowTypeEnum
    {
        /// <summary>
        /// 提示
        /// </summary>
        Tips = 1,
        /// <summary>
        /// 冲突提示
        /// </summary>
        Clash = 2
    }
}
