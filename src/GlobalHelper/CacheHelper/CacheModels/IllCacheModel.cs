/*
 * Holds one cached record whose constructor gives every field except Id a default, so a new
 * instance starts with no null strings.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class IllCacheModel
{
	public IllCacheModel()
	{
		ICD = "";
		Name="";
		IsClassify = false;
		Gender = 0;
		IsPregnancy = 0;
		MinAge = 0; //最小年龄
		MaxAge = 72000; //最大年龄
		// TWType starts at 0, which is none of its listed codes, and IllType starts as the text
		// "0", not a number.
		TWType = 0;
		IllType = "0";
        Forbid = false;
	}

	public int Id { get; set; }

	public string? ICD { get; set; }

	public string? Name { get; set; }

	public bool IsClassify { get; set; }

	public int Gender { get; set; }

	public int IsPregnancy { get; set; }

	public int MinAge { get; set; }  //最小年龄

	public int MaxAge { get; set; } //最大年龄

	public int TWType { get; set; }  //中西医疾病类型（1中医、2西医、3均可）

    public string? IllType { get; set; }  //疾病种类（1门诊)

    public bool Forbid { get; set; }

}
