/*
 * Lookup table of dosage unit names, keyed by an identity column.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 剂量单位
/// </summary>
public class Default_DruUnit
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public string Name { get; set; }
}
