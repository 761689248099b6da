/*
 * SqlSugar entity for one critical-value rule. AutoIncrement is the identity key, while Id is a
 * plain column beside it. The bounds are doubles, but the extra condition, sex and age are
 * strings, and several values are packed into single text fields.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 检验检查危急值
/// </summary>
public class Clash_Inspect
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int AutoIncrement { get; set; }

    /// <summary>检验检查Id</summary>
    public int Id { get; set; }

    /// <summary>名称</summary>
    public string Name { get; set; }

    /// <summary>识别词条，可写作 A/B</summary>
    public string AnalysisEntry { get; set; }

    /// <summary>危急下限，-1 为不限</summary>
    public double CrisisMin { get; set; }

    /// <summary>危急上限，-1 为不限</summary>
    public double CrisisMax { get; set; }

    /// <summary>提示</summary>
    public string CrisisTips { get; set; }

    /// <summary>单位</summary>
    public string Unit { get; set; }

    /// <summary>附带条件</summary>
    public string Additional { get; set; }

    /// <summary>附带条件值(min,max,结束词)</summary>
    public string AdditionalValue { get; set; }

    /// <summary>性别(男 女 或空)</summary>
    public string Sex { get; set; }

    /// <summary>年龄(min,max,单位)</summary>
    public string Age { get; set; }
}
