/*
 * One item row of a rule, linked to its master through MasterId. The value bounds, the unit and
 * even TblId are strings, so any numeric comparison has to parse them first.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 冲突规则子项
/// </summary>
public class Clash_Son
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>主表Id</summary>
    public int MasterId { get; set; }

    /// <summary>小项类型(Type_MinorItem)</summary>
    public int Type { get; set; }

    /// <summary>所属表名</summary>
    public string TblName { get; set; }

    /// <summary>名称</summary>
    public string TblCName { get; set; }

    /// <summary>所属表Id，可为空</summary>
    public string TblId { get; set; }

    /// <summary>最小值</summary>
    public string MinValue { get; set; }

    /// <summary>最大值</summary>
    public string MaxValue { get; set; }

    /// <summary>单位</summary>
    public string UnitValue { get; set; }
}
