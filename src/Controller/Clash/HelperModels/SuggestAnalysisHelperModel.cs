/*
 * Plain result records for entities picked out of a case text: illnesses, symptoms, lab tests,
 * examinations, drugs and operations or treatments, each with an Id, a Name and the OriginalText
 * it came from. ClashService fills the symptom and illness lists by Mapster mapping from the
 * case-analysis result, takes the other four lists from the helper service unchanged, and returns
 * them in AnalysisClashResponse.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels;

public class AnalysisIll
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int Gender { get; set; }

    public int IsPregnancy { get; set; }

    public int TWType { get; set; }

    /// <summary>
    /// 疾病类型 1:疾病 2:阻断性疾病
    /// </summary>
    public string IllType { get; set; }
    /// <summary>
    /// Unlike the other types here, this OriginalText has no initializer, so it stays null unless
    /// mapping or a caller sets it.
    /// </summary>
    public string OriginalText { get; set; }
}

/// <summary>
/// AI提示
/// </summary>
public class AnalysisSym
{
    public AnalysisSym()
    {
        OriginalText = "";
        CrisisTips = "";
    }
    public int Id { get; set; }
    public string Name { get; set; }
    public int Gender { get; set; }
    public int DerivedType { get; set; }
    /// <summary>
    /// 症状类型
    /// </summary>
    public string SymType { get; set; }
    public string OriginalText { get; set; } = "";
    public string CrisisTips { get; set; } = "";
    /// <summary>
    /// 是否需要归类
    /// </summary>
    public bool IsClassify { get; set; }
}
/// <summary>
/// 检验
/// </summary>
public class AnalysisLab
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string OriginalText { get; set; }= "";
}

/// <summary>
/// 检查
/// </summary>
public class AnalysisChk
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string OriginalText { get; set; }= "";
}

/// <summary>
/// 药物
/// </summary>
public class AnalysisDru
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string OriginalText { get; set; } = "";
}
/// <summary>
/// 操作模型
/// </summary>
public class AnalysisFmu
{
    public int Id { get; set; }

    public string Name { get; set; }

    public string OriginalText { get; set; } = "";
}
