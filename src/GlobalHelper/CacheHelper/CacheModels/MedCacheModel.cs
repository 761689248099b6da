/*
 * Holds one cached record with a type string; unlike most sibling models it has no pregnancy
 * field.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class MedCacheModel
{

	public int Id { get; set; }
	public string Name { get; set; }
	public bool IsClassify { get; set; }
	public int Gender { get; set; }
	public string MedType { get; set; }
}
