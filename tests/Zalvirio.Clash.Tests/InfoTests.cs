/*
 * Checks that the info lookup endpoints return non-empty lists from the seed on a fresh start.
 * GetMinorItemType with isGetAll true includes id 1; with false it leaves out ids 1 and 2.
 */
namespace Zalvirio.Clash.Tests;

/// <summary>The lookup lists, on a freshly started program.</summary>
public class InfoTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    [Fact]
    public async Task LookupListsComeFromTheSeed()
    {
        var (status, show) = await factory.PostAsync("/api/clash/info/GetShowType");
        Assert.Equal(200, status);
        Assert.NotEmpty(show["showList"].AsArray());
        Assert.NotEmpty((await factory.PostAsync("/api/clash/info/GetAgeUnit")).Body["unitList"].AsArray());
        Assert.NotEmpty((await factory.PostAsync("/api/clash/info/GetDruUnit")).Body["unitList"].AsArray());
        var all = (await factory.PostAsync("/api/clash/info/GetMinorItemType", new { isGetAll = true })).Body["minorItemList"].AsArray();
        Assert.Contains(all, e => (int)e["id"] == 1);
    }

    [Fact]
    public async Task MinorItemTypeWithoutAllLeavesOutTheFirstTwo()
    {
        // The status is not checked here; an error body has no minorItemList, so reading it fails
        // the test.
        var (_, body) = await factory.PostAsync("/api/clash/info/GetMinorItemType", new { isGetAll = false });
        var ids = body["minorItemList"].AsArray().Select(e => (int)e["id"]).ToList();
        Assert.NotEmpty(ids);
        Assert.DoesNotContain(1, ids);
        Assert.DoesNotContain(2, ids);
    }
}
