/*
 * Lookup row that names an item type and its table, keyed by an identity column.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 小项类型
/// </summary>
public class Type_MinorItem
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public string Name { get; set; }

    /// <summary>所属表名</summary>
    public string TblName { get; set; }
}
