namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

/// <summary>
/// 药方缓存实体
/// </summary>
public class HerCacheDto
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

    /// <summary>
    /// 药方类型
    /// </summary>
    public string HerType { get; set; }

    /// <summary>
    /// 最大剂量值
    /// </summary>
    public double MaxDosage { get; set; }

    /// <summary>
    /// 最小剂量值
    /// </summary>
    public double MinDosage { get; set; }

    /// <summary>
    /// 剂量单位
    /// </summary>
    public string DosageUnit { get; set; }

    /// <summary>
    /// 默认剂量
    /// </summary>
    public double DefaultDosage { get; set; }
}
