using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Zalvirio.Clash.Application.Controller.Common.Services;

namespace Zalvirio.Clash.Tests;

/// <summary>Case conflict recognition (AnalysisCaseClash) on the seed vocabulary, rules and critical values.</summary>
public class ClashAnalysisTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    private const string AdultRecord =
        "主诉:发热3天,咳嗽2天。\n现病史:患者3天前受凉后出现发热,最高体温39.5℃,伴咳嗽、咳黄痰,无胸痛,自诉阴道流血1天。" +
        "急诊查血钾6.8mmol/L,血常规:WBC 35.2×10^9/L。\n既往史:否认高血压病史。\n" +
        "体格检查:T:39.5℃ P:125次/分 R:28次/分 BP:85/50MMHG,神志清楚,双肺可闻及湿啰音。\n" +
        "辅助检查:胸部CT示右下肺炎症,心电图示窦性心动过速。\n初步诊断:1.社区获得性肺炎 2.高钾血症\n" +
        "治疗计划:左氧氟沙星0.5g静滴qd,布洛芬0.2g口服,必要时气管插管。";

    private const string ChildRecord =
        "主诉:腹泻2天。\n现病史:患儿2天前出现腹泻,每日腹泻8次,伴发热。\n体格检查:T:38.5℃,P:130次/分,神志清楚。\n" +
        "初步诊断:急性上呼吸道感染\n治疗计划:左氧氟沙星口服。";

    private const string AgeDrugTip = "18岁以下患者禁用左氧氟沙星(喹诺酮类)，请更换抗菌药物";
    private const string SexTip = "男性患者记录了女性特有症状(阴道流血)，请核实性别或症状";
    private const string SymIllTip = "肺炎伴发热，建议完善血常规、C反应蛋白及病原学检查";
    private const string LabChkTip = "血钾异常可致心律失常，请结合心电图判读";
    private const string DiarrhoeaTip = "3岁以下患儿腹泻每日6次以上，警惕脱水，注意补液";
    private const string DraftTip = "腹泻伴发热，注意补液";
    private const string PotassiumTip = "血钾危急值：警惕心律失常及心脏骤停，立即复查并处理";
    private const string WbcTip = "白细胞计数危急值：警惕重症感染或血液系统疾病";

    private async Task<JsonNode> Analyse(string age, int gender, string caseText, object vitalSigns = null)
    {
        var (status, body) = await factory.PostAsync("/api/clash/clash/AnalysisCaseClash",
            new { name = "测试", patientAge = age, gender, caseText, vitalSignsValueModel = vitalSigns ?? new { } });
        Assert.Equal(200, status);
        return body;
    }

    private static List<string> Names(JsonNode body, string list) => body[list].AsArray().Select(e => (string)e["name"]).ToList();

    private static List<string> Tips(JsonNode body) => body["clashTipsList"].AsArray().Select(e => (string)e["tipsText"]).ToList();

    [Fact]
    public async Task AdultRecordGetsItsItemsWarningAndTips()
    {
        var body = await Analyse("45岁", 1, AdultRecord, new { temperature = "41" });

        Assert.Equal(["发热", "咳嗽", "咳痰", "意识清醒", "心动过速", "阴道流血"], Names(body, "positiveSym"));
        Assert.Equal(["胸痛"], Names(body, "negativeSym"));
        Assert.Equal(["社区获得性肺炎", "高钾血症"], Names(body, "positiveIll"));
        Assert.Equal(["血钾", "血常规"], Names(body, "labList"));
        Assert.Equal(["胸部CT", "心电图"], Names(body, "chkList"));
        Assert.Equal(["左氧氟沙星", "布洛芬"], Names(body, "druList"));
        Assert.Equal(["气管插管术"], Names(body, "fmuList"));

        // T 39.5 (2) + P 125 (2) + R 28 (2) + BP 85 (1), read from one line of text
        var warning = body["warningTips"];
        Assert.Equal(7, (int)warning["totalScore"]);
        Assert.StartsWith("早期预警评分：7分。", (string)warning["tipsText"]);
        Assert.Contains(warning["warningList"].AsArray(), e => (string)e["originalText"] == "P:125次/分");

        var tips = body["clashTipsList"].AsArray();
        Assert.Equal([PotassiumTip, WbcTip, "物理降温、药物退热、体温过高护理", SexTip, SymIllTip, LabChkTip], Tips(body));
        Assert.Equal("体温41℃", (string)tips[2]["clashList"][0]["originalText"]);
        Assert.Equal(["男", "阴道流血"], tips[3]["clashList"].AsArray().Select(e => (string)e["name"]));
    }

    [Theory]
    // age and drug, and a symptom counted against its unit; the draft rule (ClashCount 3, two items) never fires
    [InlineData("2岁", ChildRecord, new[] { AgeDrugTip, DiarrhoeaTip }, new[] { DraftTip })]
    // too few stools for the count; above the age limit
    [InlineData("2岁", "现病史:腹泻3次,伴发热。", new string[0], new[] { DiarrhoeaTip })]
    [InlineData("5岁", "现病史:每日腹泻8次。\n治疗计划:左氧氟沙星。", new[] { AgeDrugTip }, new[] { DiarrhoeaTip })]
    // an illness item or a check item that is missing keeps its rule quiet
    [InlineData("45岁", "现病史:发热2天,查血钾4.0mmol/L。", new string[0], new[] { SymIllTip, LabChkTip, PotassiumTip })]
    public async Task RulesFireOnlyWhenEveryItemHolds(string age, string caseText, string[] present, string[] absent)
    {
        var tips = Tips(await Analyse(age, 1, caseText));
        Assert.All(present, e => Assert.Contains(e, tips));
        Assert.All(absent, e => Assert.DoesNotContain(e, tips));
    }

    [Theory]
    // normal rates for a one-year-old written in months, and for an infant of three weeks
    [InlineData("12月", "体格检查:P:110次/分 R:30次/分。", 0)]
    [InlineData("3周", "体格检查:P:150次/分。", 0)]
    // an adult temperature at the edge of the mild bands
    [InlineData("45岁", "体格检查:T:38.5℃。", 1)]
    [InlineData("45岁", "体格检查:T:35.1℃。", 1)]
    // a reading followed by a half-width full stop: T 39.5 (2) + pulse 125 (2)
    [InlineData("45岁", "体格检查:体温39.5.脉搏125次/分。", 4)]
    public async Task EarlyWarningScore(string age, string caseText, int score)
    {
        Assert.Equal(score, (int)(await Analyse(age, 1, caseText))["warningTips"]["totalScore"]);
    }

    [Fact]
    public async Task AgeLimitInDaysHoldsOnlyInsideIt()
    {
        // added, then cached again the way the start caches it; other tests use ages in 岁, past its limit
        var sons = new object[]
        {
            new { type = 2, tblName = "", tblCName = "年龄", tblId = "", minValue = "", maxValue = "28", unitValue = "天" },
            new { type = 3, tblName = "sym", tblCName = "发热", tblId = "1" },
        };
        await EditDataTests.Ok(factory, "AddClashData",
            new { userId = 5, masterSonList = new[] { new { clashCount = 2, showType = 2, suggestedContent = "新生儿发热", sonList = sons } } });
        using (var scope = factory.Services.CreateScope())
        {
            scope.ServiceProvider.GetRequiredService<ICommonService>().SetGlobalCache();
        }

        Assert.Contains("新生儿发热", Tips(await Analyse("20天", 1, "现病史:患儿1天前出现发热。")));
        Assert.DoesNotContain("新生儿发热", Tips(await Analyse("30天", 1, "现病史:患儿1天前出现发热。")));
    }

    [Fact]
    public async Task NegatedSymptomsAndContradictions()
    {
        var body = await Analyse("30岁", 2,
            "主诉:咳嗽2天,高热1天。\n现病史:不伴头痛,否认胸痛,无咳嗽,自诉阴道流血。\n体格检查:神志清楚,无意识障碍,躯干见红斑。\n既往史:否认高血压。");

        Assert.Equal(["咳嗽", "高热", "阴道流血", "意识清醒", "红斑"], Names(body, "positiveSym"));
        Assert.Equal(["头痛", "胸痛", "咳嗽", "意识障碍"], Names(body, "negativeSym"));
        Assert.Empty(body["positiveIll"].AsArray());
        // the vital-sign symptom pairs and the symptom both positive and negated; 神志清楚 agrees with 无意识障碍
        Assert.Equal(["高热1天+躯干见红斑", "咳嗽2天+无咳嗽"], Pairs(body));
        // 神志不清 and 神志清楚 both written clash, once
        Assert.Equal(["家属诉患者神志不清半天+神志清楚"], Pairs(await Analyse("60岁", 1, "现病史:家属诉患者神志不清半天。\n体格检查:神志清楚。")));
    }

    private static List<string> Pairs(JsonNode body) => body["clashTipsList"].AsArray().Where(e => (int)e["showType"] == 2)
        .Select(e => string.Join("+", e["clashList"].AsArray().Select(c => (string)c["originalText"]))).ToList();

    [Theory]
    [InlineData("现病史:查血钾2.1mmol/L。", PotassiumTip)]
    [InlineData("现病史:查血钾5.0mmol/L。", null)]
    // an A/B entry needs both names in the sentence
    [InlineData("现病史:血常规:WBC 0.8×10^9/L。", WbcTip)]
    [InlineData("现病史:WBC 0.8×10^9/L。", null)]
    // two results with no comma between them
    [InlineData("现病史:查血氯100mmol/L 血钾7.0mmol/L。", PotassiumTip)]
    // the multiplier written as * and the unit's ^ lost
    [InlineData("现病史:血常规:WBC 0.8*109/L。", WbcTip)]
    public async Task CriticalValuesByEntryForm(string caseText, string tip)
    {
        var tips = Tips(await Analyse("45岁", 1, caseText));
        Assert.Equal(tip == null ? [] : new[] { tip }, tips);
    }

    [Theory]
    // an A/B entry whose fragment name B follows the sentence name A
    [InlineData("""{"id":3,"analysisEntry":"血常规/PLT","crisisMin":20,"crisisMax":1000,"unit":"10^9/L","crisisTips":"血小板危急值"}""",
        "现病史:血常规:WBC 5.0×10^9/L,PLT 15×10^9/L。")]
    // a row saved with null for the conditions it leaves out
    [InlineData("""{"id":4,"analysisEntry":"血糖","crisisMin":2.8,"crisisMax":25,"unit":"MMOL/L","crisisTips":"血糖危急值","additional":null,"additionalValue":null,"age":null}""",
        "现病史:查血糖1.8mmol/L。")]
    // an additional condition written as a range
    [InlineData("""{"id":5,"analysisEntry":"血钠","crisisMin":120,"crisisMax":160,"unit":"MMOL/L","crisisTips":"血钠危急值","additional":"体温","additionalValue":"37.3,42,℃"}""",
        "现病史:发热3天,体温38.6-39.5℃,查血钠118mmol/L。")]
    public async Task CriticalValuesAddedThroughUpkeep(string inspect, string caseText)
    {
        var row = JsonNode.Parse(inspect);
        await EditDataTests.Ok(factory, "AddClashInspect", new { userId = 6, inspectList = new[] { row } });
        Assert.Contains((string)row["crisisTips"], Tips(await Analyse("45岁", 1, caseText)));
    }

    [Fact]
    public async Task EachRecordInARowGetsItsOwnTips()
    {
        Assert.DoesNotContain(AgeDrugTip, Tips(await Analyse("45岁", 1, AdultRecord)));
        Assert.Contains(AgeDrugTip, Tips(await Analyse("2岁", 1, ChildRecord)));
        var female = Tips(await Analyse("30岁", 2, "现病史:阴道流血2天。"));
        Assert.DoesNotContain(SexTip, female);
        Assert.Contains(SexTip, Tips(await Analyse("45岁", 1, AdultRecord)));
    }

    [Theory]
    [InlineData(3, "")]
    [InlineData(1, "abc")]
    public async Task BadGenderOrVitalSignIsRefused(int gender, string temperature)
    {
        var (status, _) = await factory.PostAsync("/api/clash/clash/AnalysisCaseClash",
            new { name = "测试", patientAge = "45岁", gender, caseText = "主诉:发热1天", vitalSignsValueModel = new { temperature } });
        Assert.Equal(400, status);
    }
}
