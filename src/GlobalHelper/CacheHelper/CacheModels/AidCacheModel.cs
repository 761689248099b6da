/*
 * Holds one cached record: an id, a name, a classify flag, integer gender and pregnancy codes, and
 * a type string.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheModels;

public class AidCacheModel
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool IsClassify { get; set; }
    public int Gender { get; set; }
    public int IsPregnancy { get; set; }
    public string AidType { get; set; }
}
