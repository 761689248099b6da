/*
 * A synonym row with the same three fields as Synonyms. It adds the words expected before, between
 * and after the synonym and an optional validity window, but unlike SynonymsDetails it has no
 * special tag.
 */
namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 同义词前中后缀
/// </summary>
public class SynonymsDetails_Three
{
    public int TblId { get; set; }

    public string TblName { get; set; }

    public string TblCName { get; set; }

    /// <summary>前置词</summary>
    public string SynonymsFrontStr { get; set; }

    /// <summary>中间词</summary>
    public string SynonymsCentreStr { get; set; }

    /// <summary>后置词</summary>
    public string SynonymsLaterStr { get; set; }

    /// <summary>生效日期，空为不限</summary>
    public DateTime? StartDate { get; set; }

    /// <summary>失效日期，空为不限</summary>
    public DateTime? EndDate { get; set; }
}
