namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

/// <summary>
/// Wop缓存实体
/// </summary>
public class WopCacheDto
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
    /// 妊娠分类 1是2否3不考虑
    /// </summary>
    public int IsPregnancy { get; set; }
}
