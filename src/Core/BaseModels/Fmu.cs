using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 手术 / 处置
/// </summary>
public class Fmu
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>名称</summary>
    public string CName { get; set; }

    /// <summary>是否分类</summary>
    public bool IsClassify { get; set; }

    /// <summary>性别(0 通用 1 男 2 女)</summary>
    public int Gender { get; set; }

    /// <summary>孕期</summary>
    public int IsPregnancy { get; set; }
}
