/*
 * SqlSugar entity carrying nothing but a database-generated identity key.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 输血史
/// </summary>
public class NLP_BloodTransfusionHistory
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
