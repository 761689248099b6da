/*
 * Holds one cached record of id, name and classify flag; gender and pregnancy are integer codes,
 * not booleans.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class NurCacheModel
{
	public int Id { get; set; }
	public string Name { get; set; }
	public bool IsClassify { get; set; }
	public int Gender { get; set; }
	public int IsPregnancy { get; set; }
}
