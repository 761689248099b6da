namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

/// <summary>
/// Ana缓存实体
/// </summary>
public class AnaCacheDto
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
    /// 妊娠分类
    /// </summary>
    public int IsPregnancy { get; set; }
}
