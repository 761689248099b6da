/*
 * SqlSugar entity carrying nothing but a database-generated identity key.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 疾病史
/// </summary>
public class NLP_DiseaseHistory
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
