/*
 * Drives the EditData upkeep endpoints for conflict rules and critical-value rows. A conflict rule
 * is a master row with son items and user links. The tests check the JSON answers and, through
 * direct SQLite queries on the clash database file, the rows left in Clash_Master, Clash_Son,
 * Clash_MasterUser, Clash_Inspect and Clash_InspectUser. Other test classes reuse the helpers Ok,
 * AddRule, Rules and Scalar. All tests in a class share one ClashFactory and its database, so each
 * test keeps to its own user ids to keep its counts apart. A second class adds SQLite triggers
 * that force writes to fail, then checks that nothing changed.
 */
using System.Text.Json.Nodes;
using Microsoft.Data.Sqlite;

namespace Zalvirio.Clash.Tests;

/// <summary>Conflict-rule and critical-value upkeep (EditData); each test keeps to its own user ids.</summary>
public class EditDataTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    internal const string Api = "/api/clash/editData/";

    /// <summary>
    /// Builds one rule body whose clashCount equals its number of sons; each son is a type-3 Sym
    /// item whose name also serves as its tblId. For example, Rule("x", "发热", "咳嗽") gives
    /// clashCount 2 with two sons.
    /// </summary>
    internal static object Rule(string suggestion, params string[] sons) => new
    {
        clashCount = sons.Length, showType = 2, markContent = "", suggestedContent = suggestion,
        sonList = sons.Select(s => new { type = 3, tblName = "Sym", tblCName = s, tblId = s }).ToArray()
    };

    /// <summary>
    /// On failure, the assertion message carries the action, the status and the server's answer, so
    /// a broken call shows its error text.
    /// </summary>
    internal static async Task<JsonNode> Ok(ClashFactory f, string action, object body)
    {
        var (status, answer) = await f.PostAsync(Api + action, body);
        Assert.True(status == 200, $"{action}: {status} {answer}");
        return answer;
    }

    /// <summary>Adds one rule for the user and returns its master id.</summary>
    internal static async Task<int> AddRule(ClashFactory f, int userId, string suggestion, params string[] sons)
    {
        // AddClashData does not return the new id.
        await Ok(f, "AddClashData", new { userId, masterSonList = new[] { Rule(suggestion, sons) } });
        // So the id is found by reading the user's own rules (queryType 1) and picking the one
        // with this suggestion. A suggestion must be unique for the user, or Single throws.
        return (int)(await Rules(f, 1, userId)).Single(r => (string)r["suggestedContent"] == suggestion)["id"];
    }

    /// <summary>
    /// The default pageSize of 1000 returns all of a test user's rules in one page.
    /// </summary>
    internal static async Task<List<JsonNode>> Rules(ClashFactory f, int queryType, int userId, int currentPage = 1, int pageSize = 1000) =>
        [.. (await Ok(f, "QueryClashData", new { queryType, userId, currentPage, pageSize }))["masterSonList"].AsArray()];

    static List<string> Sons(JsonNode rule) => [.. rule["sonList"].AsArray().Select(s => (string)s["tblCName"])];

    static async Task<List<JsonNode>> Inspects(ClashFactory f, int queryType, int userId, int currentPage = 1, int pageSize = 1000) =>
        [.. (await Ok(f, "QueryInspect", new { queryType, userId, currentPage, pageSize }))["inspectList"].AsArray()];

    internal static long Scalar(ClashFactory f, string sql, long id = 0)
    {
        using var connection = new SqliteConnection("Data Source=" + f.DatabaseFile("clash"));
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.Parameters.AddWithValue("@id", id);
        return Convert.ToInt64(command.ExecuteScalar() ?? 0L);
    }

    /// <summary>
    /// Counts a master's own row, its sons and its user links: 3 for a one-son rule with one user,
    /// and 0 once all of them are deleted.
    /// </summary>
    static long RowsOf(ClashFactory f, int masterId) => Scalar(f,
        "SELECT (SELECT COUNT(*) FROM Clash_Master WHERE Id = @id) + (SELECT COUNT(*) FROM Clash_Son WHERE MasterId = @id) + (SELECT COUNT(*) FROM Clash_MasterUser WHERE MasterId = @id)", masterId);

    [Fact]
    public async Task ClashRuleAddQueryUpdateDelete()
    {
        int id = await AddRule(factory, 101, "cycle-a", "发热", "咳嗽");
        var rule = Assert.Single(await Rules(factory, 1, 101));
        Assert.Equal(["发热", "咳嗽"], Sons(rule));

        var sons = await Ok(factory, "QueryClashDataSon", new { queryType = 1, userId = 101 });
        Assert.Equal(1, (int)sons["total"]);
        Assert.All(sons["masterSonList"].AsArray(), s => Assert.Equal((id, "cycle-a"), ((int)s["masterId"], (string)s["suggestedContent"])));
        Assert.Equal(2, sons["masterSonList"].AsArray().Count);

        // UpdClashData replaces the whole son list. Two sons become one, and the direct Clash_Son
        // count confirms that the old sons were removed rather than only hidden.
        await Ok(factory, "UpdClashData", new { userId = 101, masterSonList = new[] { new { id, clashCount = 1, suggestedContent = "cycle-b", sonList = new[] { new { type = 3, tblCName = "头痛" } } } } });
        rule = Assert.Single(await Rules(factory, 1, 101));
        Assert.Equal("cycle-b", (string)rule["suggestedContent"]);
        Assert.Equal(["头痛"], Sons(rule));
        Assert.Equal(1, Scalar(factory, "SELECT COUNT(*) FROM Clash_Son WHERE MasterId = @id", id));

        Assert.Equal("删除成功！", (string)(await Ok(factory, "DelClashData", new { masterIdList = new[] { id } }))["responseInfo"]);
        Assert.Empty(await Rules(factory, 1, 101));
        // DelClashData must remove the master row, its sons and its user links together.
        Assert.Equal(0, RowsOf(factory, id));

        int a1 = await AddRule(factory, 102, "by-user-1", "发热"), a2 = await AddRule(factory, 102, "by-user-2", "咳嗽");
        int b = await AddRule(factory, 103, "by-user-3", "头痛");
        // Deleting by user 102 clears both of its rules, while the rule of user 103 keeps all 3
        // rows (master, one son, one link).
        await Ok(factory, "DelClashDataByUserId", new { userIdList = new[] { 102 } });
        Assert.Empty(await Rules(factory, 1, 102));
        Assert.Equal(0, RowsOf(factory, a1) + RowsOf(factory, a2));
        Assert.Equal(3, RowsOf(factory, b));
    }

    [Fact]
    public async Task CriticalValueAddQueryUpdateDelete()
    {
        await Ok(factory, "AddClashInspect", new { userId = 201, inspectList = new[] { new { id = 7, name = "血钾", analysisEntry = "血钾/K", crisisMin = 2.5, crisisMax = 6.5, crisisTips = "钾异常", unit = "mmol/L" } } });
        var inspect = Assert.Single(await Inspects(factory, 1, 201));
        Assert.Equal(("血钾", 2.5, 6.5, "mmol/L"), ((string)inspect["name"], (double)inspect["crisisMin"], (double)inspect["crisisMax"], (string)inspect["unit"]));
        // autoIncrement, not the id field (7 here), is the key that update and delete take.
        int key = (int)inspect["autoIncrement"];

        await Ok(factory, "UpdClashInspect", new { userId = 201, inspectList = new[] { new { autoIncrement = key, id = 7, name = "血钾", crisisMin = 3.0, crisisMax = 6.0 } } });
        inspect = Assert.Single(await Inspects(factory, 1, 201));
        Assert.Equal((key, 3.0, 6.0), ((int)inspect["autoIncrement"], (double)inspect["crisisMin"], (double)inspect["crisisMax"]));

        await Ok(factory, "DelClashInspect", new { inspectIdList = new[] { key } });
        Assert.Empty(await Inspects(factory, 1, 201));
        // Both the inspect row and its user link must be gone.
        Assert.Equal(0, Scalar(factory, "SELECT (SELECT COUNT(*) FROM Clash_Inspect WHERE \"AutoIncrement\" = @id) + (SELECT COUNT(*) FROM Clash_InspectUser WHERE InspectId = @id)", key));
    }

    [Fact]
    public async Task QueryTypeOneKeepsToTheUser()
    {
        await AddRule(factory, 301, "own-301", "发热");
        await AddRule(factory, 302, "own-302", "咳嗽");
        Assert.Equal(["own-301"], (await Rules(factory, 1, 301)).Select(r => (string)r["suggestedContent"]));
        var all = (await Rules(factory, 0, 301)).Select(r => (string)r["suggestedContent"]).ToList();
        Assert.Contains("own-301", all);
        Assert.Contains("own-302", all);

        var own = await Ok(factory, "QueryClashDataSon", new { queryType = 1, userId = 302 });
        Assert.Equal((1, "own-302"), ((int)own["total"], (string)Assert.Single(own["masterSonList"].AsArray())["suggestedContent"]));
        Assert.Equal(all.Count, (int)(await Ok(factory, "QueryClashDataSon", new { queryType = 0, userId = 302 }))["total"]);

        // QueryInspect's type 1 means: added by the user, whoever changed it last.
        await Ok(factory, "AddClashInspect", new { userId = 301, inspectList = new[] { new { id = 8, name = "钠-301" } } });
        await Ok(factory, "AddClashInspect", new { userId = 302, inspectList = new[] { new { id = 9, name = "钙-302" } } });
        var mine = Assert.Single(await Inspects(factory, 1, 301));
        Assert.Equal("钠-301", (string)mine["name"]);
        Assert.Contains(await Inspects(factory, 0, 301), i => (string)i["name"] == "钙-302");
        // Here user 302 is the one updating; the row must still be listed only under 301, the user
        // who added it.
        await Ok(factory, "UpdClashInspect", new { userId = 302, inspectList = new[] { new { autoIncrement = (int)mine["autoIncrement"], id = 8, name = "钠-301" } } });
        Assert.Equal("钠-301", (string)Assert.Single(await Inspects(factory, 1, 301))["name"]);
        Assert.Equal("钙-302", (string)Assert.Single(await Inspects(factory, 1, 302))["name"]);
    }

    [Fact]
    public async Task PagesFollowModifyTimeNewestFirst()
    {
        foreach (var name in new[] { "p1", "p2", "p3" })
        {
            await AddRule(factory, 401, name, name + "-son");
            // The 20 ms pause gives each rule a distinct modify time, so the newest-first order is
            // fixed.
            await Task.Delay(20);
        }
        async Task<string> Page(int currentPage, int pageSize) =>
            string.Join(",", (await Rules(factory, 1, 401, currentPage, pageSize)).Select(r => (string)r["suggestedContent"]));
        Assert.Equal("p3,p2,p1", await Page(1, 10));
        Assert.Equal("p3,p2", await Page(1, 2));
        // With 3 rules and pageSize 2, page 2 holds only the oldest rule.
        Assert.Equal("p1", await Page(2, 2));

        int p1 = (int)(await Rules(factory, 1, 401)).Single(r => (string)r["suggestedContent"] == "p1")["id"];
        // The update refreshes the modify time of p1, which moves it to the front.
        await Ok(factory, "UpdClashData", new { userId = 401, masterSonList = new[] { new { id = p1, suggestedContent = "p1", sonList = new[] { new { tblCName = "p1-son" } } } } });
        Assert.Equal("p1,p3,p2", await Page(1, 10));

        // QueryClashDataSon pages over sons, one per rule here. The total is 3, and page 2 of size
        // 1 is the second son in the order p1, p3, p2.
        var sons = await Ok(factory, "QueryClashDataSon", new { queryType = 1, userId = 401, currentPage = 2, pageSize = 1 });
        Assert.Equal((3, "p3-son"), ((int)sons["total"], (string)Assert.Single(sons["masterSonList"].AsArray())["tblCName"]));
        // p1 was created before the others and changed last: its son still comes first
        Scalar(factory, "UPDATE Clash_Master SET CreateTime = '2000-01-01 00:00:00' WHERE Id = @id", p1);
        sons = await Ok(factory, "QueryClashDataSon", new { queryType = 1, userId = 401 });
        Assert.Equal(["p1-son", "p3-son", "p2-son"], sons["masterSonList"].AsArray().Select(s => (string)s["tblCName"]));

        await Ok(factory, "AddClashInspect", new { userId = 402, inspectList = new[] { new { name = "i1" }, new { name = "i2" }, new { name = "i3" } } });
        Assert.Equal(["i3"], (await Inspects(factory, 1, 402, 2, 2)).Select(i => (string)i["name"]));
    }
}

/// <summary>Writes made to fail inside their transaction (by triggers) answer their message and leave nothing changed.</summary>
public class EditDataFailureTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    [Fact]
    public async Task FailedWritesAnswerTheirMessageAndRollBack()
    {
        int id = await EditDataTests.AddRule(factory, 501, "keep", "发热", "咳嗽");
        // The triggers abort every update and delete on Clash_Master and every insert into
        // Clash_Son. Because of this, UpdClashData, both delete actions and AddClashData each fail
        // inside the database.
        EditDataTests.Scalar(factory, """
            CREATE TRIGGER no_upd BEFORE UPDATE ON Clash_Master BEGIN SELECT RAISE(ABORT, 'no'); END;
            CREATE TRIGGER no_del BEFORE DELETE ON Clash_Master BEGIN SELECT RAISE(ABORT, 'no'); END;
            CREATE TRIGGER no_son BEFORE INSERT ON Clash_Son BEGIN SELECT RAISE(ABORT, 'no'); END;
            """);
        async Task<string> Fail(string action, object body)
        {
            var (status, answer) = await factory.PostAsync(EditDataTests.Api + action, body);
            Assert.Equal(400, status);
            // Trim drops any surrounding quotes so the message compares as plain text.
            return answer.ToString().Trim('"');
        }
        Assert.Equal("修改失败！", await Fail("UpdClashData", new { userId = 501, masterSonList = new[] { new { id, suggestedContent = "changed", sonList = new[] { new { tblCName = "头痛" } } } } }));
        Assert.Equal("删除失败！", await Fail("DelClashData", new { masterIdList = new[] { id } }));
        Assert.Equal("删除失败！", await Fail("DelClashDataByUserId", new { userIdList = new[] { 501 } }));
        // AddClashData fails on its son insert, so its master insert must be undone too; the check
        // below still finds a single rule for the user.
        Assert.Equal("新增失败！", await Fail("AddClashData", new { userId = 501, masterSonList = new[] { EditDataTests.Rule("lost", "头痛") } }));

        // After four failed writes, the original rule, its two sons and its single user link must
        // all be unchanged.
        var rule = Assert.Single(await EditDataTests.Rules(factory, 1, 501));
        Assert.Equal("keep", (string)rule["suggestedContent"]);
        Assert.Equal(2, rule["sonList"].AsArray().Count);
        Assert.Equal(1, EditDataTests.Scalar(factory, "SELECT COUNT(*) FROM Clash_MasterUser WHERE UserId = 501"));
    }
}
