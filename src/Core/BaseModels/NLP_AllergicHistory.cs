/*
 * SqlSugar entity carrying nothing but a database-generated identity key.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 过敏史
/// </summary>
public class NLP_AllergicHistory
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
