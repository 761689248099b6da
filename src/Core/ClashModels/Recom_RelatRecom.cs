namespace Zalvirio.Clash.Core.ClashModels;

/// <summary>
/// 关联推荐
/// </summary>
public class Recom_RelatRecom
{
    /// <summary>所属表名</summary>
    public string TblName { get; set; }

    /// <summary>所属表Id</summary>
    public int TblId { get; set; }

    /// <summary>关联表名</summary>
    public string TblNameRelat { get; set; }

    /// <summary>关联表Id</summary>
    public int TblIdRelat { get; set; }

    /// <summary>关联名称</summary>
    public string TblCNameRelat { get; set; }
}
