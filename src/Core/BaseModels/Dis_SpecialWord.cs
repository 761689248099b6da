namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 特殊方位词
/// </summary>
public class Dis_SpecialWord
{
    /// <summary>方位词</summary>
    public string Pycodebf { get; set; }
}
