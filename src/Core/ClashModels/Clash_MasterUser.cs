/*
 * Join row that ties a rule master to a user and records the acting user. It is keyed by its own
 * identity column.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 冲突规则所属用户
/// </summary>
public class Clash_MasterUser
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public int MasterId { get; set; }

    public int UserId { get; set; }

    /// <summary>操作人</summary>
    public int CurdUser { get; set; }
}
