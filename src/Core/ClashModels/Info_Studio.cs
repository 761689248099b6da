/*
 * Entity with an identity key, a name and one expiry time per studio.
 */
using SqlSugar;

namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 工作室
/// </summary>
public class Info_Studio
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public string Name { get; set; }

    /// <summary>到期时间</summary>
    public DateTime ExpireTime { get; set; }
}
