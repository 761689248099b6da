/*
 * SqlSugar entity carrying nothing but a database-generated identity key.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 家族史
/// </summary>
public class NLP_FamilyHistory
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
