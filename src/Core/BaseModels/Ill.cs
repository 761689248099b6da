/*
 * SqlSugar entity keyed by a database-generated identity Id. Besides the name, code and type text,
 * it keeps gender and pregnancy codes, an integer age range, and boolean classification and forbid
 * flags.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 疾病
/// </summary>
public class Ill
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>名称</summary>
    public string CName { get; set; }

    public string ICD { get; set; }

    /// <summary>性别(0 通用 1 男 2 女)</summary>
    public int Gender { get; set; }

    /// <summary>孕期</summary>
    public int IsPregnancy { get; set; }

    /// <summary>最小年龄</summary>
    public int MinAge { get; set; }

    /// <summary>最大年龄</summary>
    public int MaxAge { get; set; }

    public int TWType { get; set; }

    /// <summary>疾病类型</summary>
    public string IllType { get; set; }

    /// <summary>是否分类</summary>
    public bool IsClassify { get; set; }

    /// <summary>禁用</summary>
    public bool Forbid { get; set; }
}
