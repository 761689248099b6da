/*
 * SqlSugar entity carrying nothing but a database-generated identity key.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 用药史
/// </summary>
public class NLP_MedicationHistory
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
