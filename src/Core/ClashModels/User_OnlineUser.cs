/*
 * Session entity keyed by a Guid with no identity setting. It stores the connection, user, studio
 * and token, and its times have no default value.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 在线用户
/// </summary>
public class User_OnlineUser
{
    [SugarColumn(IsPrimaryKey = true)]
    public Guid Id { get; set; }

    public string ConnectionId { get; set; }

    public int UserId { get; set; }

    public int StudioId { get; set; }

    public string Token { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ModifyTime { get; set; }

    /// <summary>操作人</summary>
    public int CurdUser { get; set; }
}
