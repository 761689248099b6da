/*
 * Holds one cached record with integer gender and pregnancy codes; Name is nullable and stays null
 * until assigned.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class FmuCacheModel
{
	public int Id { get; set; }
	public string? Name { get; set; }
	public bool IsClassify { get; set; }
	public int Gender { get; set; }
	public int IsPregnancy { get; set; }
}
