using System.ComponentModel;

namespace Zalvirio.Clash.Core.Enum;

/// <summary>
/// 错误码
/// </summary>
public enum ErrorCodeEnum
{
    /// <summary>
    /// 新增失败
    /// </summary>
    [Description("新增失败！")]
    G000007
}
