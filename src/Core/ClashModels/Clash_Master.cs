using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 冲突规则主表
/// </summary>
public class Clash_Master
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>子项条数</summary>
    public int ClashCount { get; set; }

    /// <summary>展示类型</summary>
    public int ShowType { get; set; }

    /// <summary>备注</summary>
    public string MarkContent { get; set; }

    /// <summary>建议内容</summary>
    public string SuggestedContent { get; set; }

    /// <summary>The EditData helpers carry no times: a master built from one (add or update) is stamped now.</summary>
    public DateTime CreateTime { get; set; } = DateTime.Now;

    public DateTime ModifyTime { get; set; } = DateTime.Now;
}
