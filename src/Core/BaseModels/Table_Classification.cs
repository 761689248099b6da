namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 科室分类
/// </summary>
public class Table_Classification
{
    /// <summary>所属表Id</summary>
    public int Id { get; set; }

    /// <summary>所属表名</summary>
    public string TableName { get; set; }

    /// <summary>名称</summary>
    public string TableCName { get; set; }

    /// <summary>科室名称</summary>
    public string ClassificationName { get; set; }
}
