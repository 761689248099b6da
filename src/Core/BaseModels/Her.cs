/*
 * SqlSugar entity whose Id is a database-generated identity key. Besides the name, the
 * classification flag and the gender and pregnancy codes, it stores a dosage range and a default
 * dosage as doubles, with the unit kept separately as text.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 草药
/// </summary>
public class Her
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

    /// <summary>草药类型</summary>
    public string HerType { get; set; }

    /// <summary>最大剂量</summary>
    public double MaxDosage { get; set; }

    /// <summary>最小剂量</summary>
    public double MinDosage { get; set; }

    /// <summary>剂量单位</summary>
    public string DosageUnit { get; set; }

    /// <summary>默认剂量</summary>
    public double DefaultDosage { get; set; }
}
