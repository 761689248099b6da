/*
 * Calls the four recom endpoints against seeded rows and asserts exact ids, names and order. They
 * return the labs and checks linked to a drug, filtered by gender; the audited drugs and
 * operations for a diagnosis; crisis tips built from symptom ids; and a transfer tip when
 * illnesses belong to another department. Every call goes through Recom, which requires a 200
 * answer.
 */
using System.Text.Json.Nodes;

namespace Zalvirio.Clash.Tests;

/// <summary>The four Recom actions on the issue 6 seed (ids 91xx-96xx).</summary>
public class RecomTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    private async Task<JsonNode> Recom(string action, object body)
    {
        var (status, answer) = await factory.PostAsync("/api/clash/recom/" + action, body);
        Assert.Equal(200, status);
        return answer;
    }

    /// <summary>
    /// Keeps the order of the answer, so list assertions also check ordering.
    /// </summary>
    private static List<int> Ids(JsonNode list) => list.AsArray().Select(e => (int)e["id"]).ToList();

    [Fact]
    public async Task DrugGivesItsRelatedLabsAndChecksOfTheGender()
    {
        var body = await Recom("GetDruToLabChk", new { id = 9301, gender = 0 });
        // 9102 is for women and 9103 is not related to the drug
        Assert.Equal([9101], Ids(body["labList"]));
        Assert.Equal("凝血酶原时间", (string)body["labList"][0]["name"]);
        Assert.Equal([9201], Ids(body["chkList"]));
    }

    [Fact]
    public async Task DrugGenderKeepsGeneralItemsAndIsChecked()
    {
        // items stored as 0 (general) are kept for a woman too; the man's check 9202 is not
        var body = await Recom("GetDruToLabChk", new { id = 9301, gender = 2 });
        // For gender 2, the woman's lab 9102 is added to the general 9101.
        Assert.Equal([9101, 9102], Ids(body["labList"]));
        Assert.Equal([9201], Ids(body["chkList"]));
        // A gender value of 3 is refused with 400 rather than returning empty lists.
        var (status, _) = await factory.PostAsync("/api/clash/recom/GetDruToLabChk", new { id = 9301, gender = 3 });
        Assert.Equal(400, status);
    }

    [Fact]
    public async Task DiagnoseGivesAuditedDrugsAndOperationsOnly()
    {
        // 9302 is not audited "通过"; the chk row is neither dru nor fmu
        var list = (await Recom("GetMedicineByDiagnose", new { id = 9601 }))["medicineList"].AsArray();
        Assert.Equal(["dru 9301 华法林钠片", "fmu 9401 经皮冠状动脉介入治疗"],
            list.Select(e => $"{e["tblName"]} {e["id"]} {e["name"]}").ToList());
    }

    [Fact]
    public async Task SymptomsGiveCrisisTipsWithRepeatsMerged()
    {
        // Three symptom ids give two tips: one merged tip and one single tip.
        var tips = (await Recom("GetClinicalCrisis", new { idList = new[] { 9501, 9502, 9505 } }))["recommendTipsList"].AsArray();
        Assert.Equal(2, tips.Count);
        // 9601 and 9602 are both pointed to by 9501 and 9502, so they merge; 9603 has one of two
        Assert.Equal("急性心肌梗死,不稳定型心绞痛", (string)tips[0]["name"]);
        Assert.Equal("有急性心肌梗死的风险,有不稳定型心绞痛的风险", (string)tips[0]["tipsText"]);
        // The merged tip carries both symptom rows that led to it, in this order.
        Assert.Equal([9501, 9502], Ids(tips[0]["recommendTipsList"]));
        Assert.Equal("胸骨后压榨样痛", (string)tips[0]["recommendTipsList"][0]["name"]);
        // 9604 has a single relation
        Assert.Equal("有急性肺栓塞的风险", (string)tips[1]["tipsText"]);
        Assert.Equal([9505], Ids(tips[1]["recommendTipsList"]));
    }

    [Fact]
    public async Task OneSymptomOfSeveralRelationsGivesNoTip()
    {
        // A symptom alone gives no tip when each of its illnesses needs more than one symptom.
        Assert.Empty((await Recom("GetClinicalCrisis", new { idList = new[] { 9501 } }))["recommendTipsList"].AsArray());
        // Adding 9504 completes only the relation for 主动脉夹层.
        var tips = (await Recom("GetClinicalCrisis", new { idList = new[] { 9504, 9501 } }))["recommendTipsList"].AsArray();
        Assert.Equal(["主动脉夹层"], tips.Select(e => (string)e["name"]).ToList());
    }

    [Fact]
    public async Task IllnessOfAnotherDepartmentGivesTransferTip()
    {
        var body = await Recom("GetDepartmentClashTips", new { departmentName = "心内科", idList = new[] { 9601, 9603 } });
        // 9601 belongs to the given department and 9603 does not, so only 9603 is listed, with its
        // own department.
        Assert.Equal("此患者建议转科治疗", (string)body["tipsText"]);
        Assert.Equal("9603 主动脉夹层 心外科", string.Join("|", body["illList"].AsArray().Select(e => $"{e["id"]} {e["name"]} {e["departmentName"]}")));
    }

    [Fact]
    public async Task IllnessOfTheSameDepartmentGivesEmptyText()
    {
        var body = await Recom("GetDepartmentClashTips", new { departmentName = "心内科", idList = new[] { 9601 } });
        // When no illness is outside the department, tipsText is an empty string rather than null,
        // and illList is empty.
        Assert.Equal("", (string)body["tipsText"]);
        Assert.Empty(body["illList"].AsArray());
    }
}
