/*
 * Lookup table of age unit names, keyed by an identity column.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 年龄单位
/// </summary>
public class Default_AgeUnit
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public string Name { get; set; }
}
