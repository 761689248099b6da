/*
 * Holds one cached record with an id, name, classify flag and integer pregnancy code, but no
 * gender field.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class AnaCacheModel
{
	public int Id { get; set; }
	public string Name { get; set; }
	public bool IsClassify { get; set; }
	public int IsPregnancy { get; set; }
}
