/*
 * Join row that ties a critical-value rule to a user and records the acting user. It is keyed by
 * its own identity column.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 危急值所属用户
/// </summary>
public class Clash_InspectUser
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>Clash_Inspect.AutoIncrement</summary>
    public int InspectId { get; set; }

    public int UserId { get; set; }

    /// <summary>操作人</summary>
    public int CurdUser { get; set; }
}
