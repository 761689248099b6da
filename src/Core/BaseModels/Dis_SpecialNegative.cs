namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 特阴性症状
/// </summary>
public class Dis_SpecialNegative
{
    /// <summary>名称</summary>
    public string Name { get; set; }
}
