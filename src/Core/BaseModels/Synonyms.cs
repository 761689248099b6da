namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 同义词
/// </summary>
public class Synonyms
{
    /// <summary>所属表名(sym ill dru fmu ...)</summary>
    public string TblName { get; set; }

    /// <summary>所属表Id</summary>
    public int TblId { get; set; }

    /// <summary>同义词</summary>
    public string TblCName { get; set; }
}
