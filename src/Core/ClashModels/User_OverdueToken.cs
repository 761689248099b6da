/*
 * Token record keyed by a Guid, pairing the token text with its expiration time.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 已签发token
/// </summary>
public class User_OverdueToken
{
    [SugarColumn(IsPrimaryKey = true)]
    public Guid Id { get; set; }

    public string Token { get; set; }

    public DateTime ExpirationTime { get; set; }
}
