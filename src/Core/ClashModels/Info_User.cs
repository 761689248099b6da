/*
 * Account entity keyed by an identity column. It links to a studio through StudioId and keeps its
 * own expiry time and a boolean delete flag beside the login fields.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 用户
/// </summary>
public class Info_User
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public string Name { get; set; }

    /// <summary>登录手机号</summary>
    public string Phone { get; set; }

    /// <summary>密码(小写MD5)</summary>
    public string PassWord { get; set; }

    /// <summary>工作室Id</summary>
    public int StudioId { get; set; }

    /// <summary>到期时间</summary>
    public DateTime ExpireTime { get; set; }

    public bool IsDelete { get; set; }
}
