/*
 * A synonym row with the same three fields as Synonyms. It adds the words expected before and
 * after the synonym, an integer special tag and an optional validity window.
 */
namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 同义词前后缀
/// </summary>
public class SynonymsDetails
{
    public int TblId { get; set; }

    public string TblName { get; set; }

    public string TblCName { get; set; }

    /// <summary>前置词</summary>
    public string SynonymsFrontStr { get; set; }

    /// <summary>后置词</summary>
    public string SynonymsLaterStr { get; set; }

    /// <summary>特殊标记(1 特殊)</summary>
    public int SpecialTag { get; set; }

    /// <summary>生效日期，空为不限</summary>
    public DateTime? StartDate { get; set; }

    /// <summary>失效日期，空为不限</summary>
    public DateTime? EndDate { get; set; }
}
