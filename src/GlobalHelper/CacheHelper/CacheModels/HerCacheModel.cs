/*
 * Holds one cached record that adds a type string and a dosage range to the shared id, name,
 * classify, gender and pregnancy fields.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class HerCacheModel
{
	public int Id { get; set; }

	public string Name { get; set; }

	public bool IsClassify { get; set; }

	public int Gender { get; set; }

	public int IsPregnancy { get; set; }


	public string HerType { get; set; }

	/// <summary>
	/// All three dosages start at 0, and nothing here keeps minimum, default and maximum in order.
	/// </summary>
	public double MaxDosage { get; set; }//最大剂量

	public double MinDosage { get; set; }//最小剂量

	public string DosageUnit { get; set; }//剂量单位

	public double DefaultDosage { get; set; }//默认剂量
}
