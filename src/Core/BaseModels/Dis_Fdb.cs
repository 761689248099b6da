namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 事实标签(全部阳性)
/// </summary>
public class Dis_Fdb
{
    /// <summary>名称</summary>
    public string FDName { get; set; }
}
