/*
 * Posts case records to the CaseFormatStandard endpoint through the shared ClashFactory fixture,
 * then checks the patient fields read back and the tips list. Each test either starts from one
 * well-formed record and swaps in a single faulty part, or sends a short record. Tips are compared
 * in exact order, so changing the wording or the order of the checks fails these tests.
 */
using System.Text.Json.Nodes;

namespace Zalvirio.Clash.Tests;

/// <summary>Case format check (CaseFormatStandard) on the seed vocabulary.</summary>
public class CaseFormatTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    private const string WellFormed =
        "基本信息:姓名:张三,性别:男,年龄:45岁\n主诉:发热3天,咳嗽2天。\n现病史:患者3天前受凉后出现发热,伴咳嗽、咳黄痰。\n" +
        "既往史:否认高血压病史。\n体格检查:T:39.5℃ P:125次/分 R:28次/分 BP:85/50mmHg,神志清楚。\n" +
        "辅助检查:血常规:WBC 15.2×10^9/L。\n初步诊断:社区获得性肺炎\n治疗计划:左氧氟沙星0.5g静滴qd。";

    private const string NoVitalSigns = "体格检查缺少:血压、呼吸、心率、体温";

    /// <summary>
    /// The empty defaults leave name, age and sex for the endpoint to take from the 基本信息 section.
    /// Every call must return 200, so format faults come back as tips, not as an error status.
    /// </summary>
    private async Task<JsonNode> Check(string caseText, string name = "", string age = "", string sex = "")
    {
        var (status, body) = await factory.PostAsync("/api/clash/clash/CaseFormatStandard", new { caseText, name, age, sex });
        Assert.Equal(200, status);
        return body;
    }

    /// <summary>
    /// Assert.Equal on these lists also compares order.
    /// </summary>
    private static List<string> Tips(JsonNode body) => body["tipsList"].AsArray().Select(e => (string)e).ToList();

    [Fact]
    public async Task WellFormedRecordReadsThePatientAndGetsNoTip()
    {
        var body = await Check(WellFormed);
        Assert.Equal(["张三", "45岁", "男"], new[] { (string)body["name"], (string)body["age"], (string)body["sex"] });
        Assert.Empty(Tips(body));

        // values the caller gives win over the 基本信息 section, and a month age past 12 is told
        body = await Check(WellFormed, "李四", "13月", "女");
        Assert.Equal(["李四", "13月", "女"], new[] { (string)body["name"], (string)body["age"], (string)body["sex"] });
        Assert.Equal(["年龄范围1-12月"], Tips(body));

        // a heading written with a space is left as written and still read
        body = await Check(WellFormed.Replace("主诉", "主 诉"));
        Assert.StartsWith("基本信息:姓名:张三", (string)body["caseText"]);
        Assert.Empty(Tips(body));
    }

    [Theory]
    [InlineData("主诉:发热数天,咳嗽2天,头痛1周", "主诉时间避免使用“数天”这种含糊不清的概念", "主诉一般不超过2个时间", "多项主诉应按出现的先后顺序排列")]
    [InlineData("主诉:社区获得性肺炎3天", "主诉不用诊断用语，不能用病名代症状。")]
    [InlineData("主诉:发热3天,无咳嗽", "主诉中默认全部阳性要素")]
    [InlineData("主诉:反复咳嗽咳痰伴活动后胸闷气促进行性加重伴双下肢水肿3天", "主诉字数限制<=20")]
    public async Task ChiefComplaintFaults(string chiefComplaint, params string[] expected)
    {
        // The whole chief-complaint sentence is replaced, full stop included, so every other
        // section stays as in WellFormed. If the text did not match, the record would be sent
        // unchanged.
        var tips = Tips(await Check(WellFormed.Replace("主诉:发热3天,咳嗽2天。", chiefComplaint)));
        Assert.Equal(expected, tips);
    }

    [Fact]
    public async Task MissingSectionsVitalSignsDatesAndDiagnosis()
    {
        // This record has no 既往史 or 辅助检查, no vital signs in its exam, and two unnumbered
        // diagnoses; the three tips are expected in this order.
        var tips = Tips(await Check("主诉:发热3天\n现病史:2023年5月1日起病。\n体格检查:神志清楚\n初步诊断:肺炎。高血压"));
        Assert.Equal([
            "请确认诊断格式是否有误(多个诊断请用序号标明1、---  2、----)",
            "病历中缺少:既往史、辅助检查",
            NoVitalSigns], tips);

        // The second record writes the month before the year and has no 体格检查 section, so that
        // section now joins the missing list.
        tips = Tips(await Check("主诉:发热3天\n现病史:5月2023年1日起病。\n诊断:1.肺炎2.发热"));
        Assert.Equal([
            "日期按“年、月、日”顺序填写",
            "诊断应书写完整疾病名称",
            "病历中缺少:既往史、辅助检查、体格检查"], tips);
    }
}
