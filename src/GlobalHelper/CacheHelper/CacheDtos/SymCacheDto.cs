using System;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;

/// <summary>
/// 中医症状缓存实体
/// </summary>
public class SymCacheDto
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public SymCacheDto()
    {
        // Converting a string returns it unchanged, so Name starts non-null.
        Name = Convert.ToString("");
        IsClassify = false;
        // DerivedType and SymType are not set here, leaving them at 0 and null.
        Gender = 0;
    }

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
    /// 性别
    /// </summary>
    public int Gender { get; set; }

    /// <summary>
    /// 衍生症状
    /// </summary>
    public int DerivedType { get; set; }

    /// <summary>
    /// 症状类型
    /// </summary>
    public string SymType { get; set; }
}
