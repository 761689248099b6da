namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 检验数据
/// </summary>
public class Dis_TestData
{
    /// <summary>症状Id</summary>
    public string KEY_NO { get; set; }

    /// <summary>名称</summary>
    public string Name { get; set; }

    /// <summary>词条</summary>
    public string Entry { get; set; }
}
