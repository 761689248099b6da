/*
 * Holds one cached record whose constructor sets Name to an empty string and clears the classify
 * flag and gender.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class SymCacheModel
{
    public SymCacheModel()
    {
        Name = Convert.ToString("");
        IsClassify = false;
        Gender = 0;
    }
    public int Id { get; set; }

    public string? Name { get; set; }

    public bool IsClassify { get; set; }

    /// <summary>
    /// 性别（0均可，1男，2女）
    /// </summary>
    public int Gender { get; set; }

	/// <summary>
	/// 症状来源（1为CTCAE映射症状，2为系统外症状
	/// </summary>
	public int DerivedType { get; set; }

	/// <summary>
	/// The constructor leaves this null and DerivedType at 0, which is neither of its listed
	/// sources.
	/// </summary>
	public string? SymType { get; set; }
}
