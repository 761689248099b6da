namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

/// <summary>
/// 西成药缓存实体
/// </summary>
public class MedCacheDto
{
    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 是否为分类
    /// </summary>
    public bool IsClassify { get; set; }

    /// <summary>
    /// 性别 0男1女2不考虑
    /// </summary>
    public int Gender { get; set; }

    /// <summary>
    /// 类型
    /// </summary>
    public string MedType { get; set; }
}
