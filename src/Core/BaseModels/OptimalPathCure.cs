namespace Zalvirio.Clash.Core.BaseModels;

/// <summary>
/// 诊断治疗路径
/// </summary>
public class OptimalPathCure
{
    /// <summary>诊断(疾病)Id</summary>
    public int TblPid { get; set; }

    /// <summary>治疗所属表名(dru fmu)</summary>
    public string TblName { get; set; }

    /// <summary>治疗所属表Id</summary>
    public int TblId { get; set; }

    /// <summary>审核状态</summary>
    public string AuditType { get; set; }
}
