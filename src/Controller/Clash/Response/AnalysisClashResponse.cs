using Zalvirio.Clash.Application.Controller.Clash.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Clash.Response;

/// <summary>
/// 病例智能碰撞结果反馈模型
/// </summary>
public class AnalysisClashResponse
{
    /// <summary>
    /// 主诉及疾病预警
    /// </summary>
    public WarningTipsModel WarningTips { get; set; } = new();

    /// <summary>
    /// 给主诉碰撞出的危急值集
    /// </summary>
    public List<ClashTips> ClashTipsList { get; set; }

    /// <summary>
    /// 药物收集
    /// </summary>
    public List<DruClashTips> DruClashTips { get; set; }

    /// <summary>
    /// 阳性症状
    /// </summary>
    public List<AnalysisSym> PositiveSym { get; set; }

    /// <summary>
    /// 阴性症状
    /// </summary>
    public List<AnalysisSym> NegativeSym { get; set; }

    /// <summary>
    /// 疾病
    /// </summary>
    public List<AnalysisIll> PositiveIll { get; set; }

    /// <summary>
    /// 检验
    /// </summary>
    public List<AnalysisLab> LabList { get; set; }

    /// <summary>
    /// 检查
    /// </summary>
    public List<AnalysisChk> ChkList { get; set; }

    /// <summary>
    /// 药物
    /// </summary>
    public List<AnalysisDru> DruList { get; set; }

    /// <summary>
    /// 手术/治疗
    /// </summary>
    public List<AnalysisFmu> FmuList { get; set; }

    /// <summary>
    /// Never filled by the collision analysis; it stays an empty list.
    /// </summary>
    public List<AnalysisTop> TopList { get; set; }

    /// <summary>
    /// 体征
    /// </summary>
    public List<AnalysisWop> WopList { get; set; }

    /// <summary>
    /// Every list starts empty so the response serializes as empty arrays rather than null.
    /// </summary>
    public AnalysisClashResponse() {
        ClashTipsList = new List<ClashTips>();
        DruClashTips = new List<DruClashTips>();
        PositiveSym = new List<AnalysisSym>();
        NegativeSym = new List<AnalysisSym>();
        PositiveIll = new List<AnalysisIll>();
        LabList = new List<AnalysisLab>();
        ChkList = new List<AnalysisChk>();
        DruList = new List<AnalysisDru>();
        FmuList = new List<AnalysisFmu>();
        TopList = new List<AnalysisTop>();
        WopList = new List<AnalysisWop>();
    }
}

public class CaseFormatStandardResponse
{
    /// <summary>
    /// 病历文本
    /// </summary>
    public string CaseText { get; set; } = "";
    /// <summary>
    /// 姓名
    /// </summary>
    public string Name { get; set; } = "";
    /// <summary>
    /// 年龄
    /// </summary>
    public string Age { get; set; } = "";
    /// <summary>
    /// 性别
    /// </summary>
    public string Sex { get; set; } = "";
    /// <summary>
    /// 建议
    /// </summary>
    public List<string> TipsList { get; set; }

    /// <summary>
    /// The tip list starts empty; an empty list means no formatting problems were found.
    /// </summary>
    public CaseFormatStandardResponse()
    {
        this.TipsList = new List<string>();
    }
}
