namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

/// <summary>
/// 疾病缓存实体
/// </summary>
public class IllCacheDto
{
    /// <summary>
    /// 构造方法
    /// </summary>
    public IllCacheDto()
    {
        // The defaults keep ICD and Name non-null and give the age bounds a range until real
        // values are set.
        ICD = "";
        Name = "";
        IsClassify = false;
        Gender = 0;
        IsPregnancy = 0;
        MinAge = 0;
        // The default bounds run from 0 to 72000, so a new entry is not limited by MaxAge being
        // zero.
        MaxAge = 72000;
        TWType = 0;
        // IllType is a string, so its default is the text "0", not a number.
        IllType = "0";
        Forbid = false;
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// ICD编码
    /// </summary>
    public string ICD { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 是否为分类
    /// </summary>
    public bool IsClassify { get; set; }

    /// <summary>
    /// 性别
    /// </summary>
    public int Gender { get; set; }

    /// <summary>
    /// 妊娠分类
    /// </summary>
    public int IsPregnancy { get; set; }

    /// <summary>
    /// 最小年龄
    /// </summary>
    public int MinAge { get; set; }

    /// <summary>
    /// 最大年龄
    /// </summary>
    public int MaxAge { get; set; }

    /// <summary>
    /// 中西医
    /// </summary>
    public int TWType { get; set; }

    /// <summary>
    /// 疾病类型
    /// </summary>
    public string IllType { get; set; }

    /// <summary>
    /// 自定义审核是否禁用
    /// </summary>
    public bool Forbid { get; set; }
}
