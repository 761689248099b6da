/*
 * Covers sign-in refusals and the OnlineHub. RegisterTests posts to Login and to SubmitUrl with
 * seeded accounts. It expects the refusal message from Login, and from SubmitUrl the text "401"
 * with no access-token header. Each hub test starts its own LoopbackClashFactory so SignalR
 * clients connect over real WebSockets. Every hub callback is recorded as text in a channel, and
 * the tests compare that sequence with the User_OnlineUser rows read straight from SQLite after
 * each login, logout or disconnect.
 */
using System.Net;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Data.Sqlite;

namespace Zalvirio.Clash.Tests;

/// <summary>Sign-in with the seeded (expired) accounts.</summary>
public class RegisterTests(ClashFactory factory) : IClassFixture<ClashFactory>
{
    // 123456 is the seeded password; Login takes the MD5 the client sends, SubmitUrl the plain text.
    [Theory]
    [InlineData("13900000000", "e14fcd72fc01736928c70c08a0328de5", "123456", "该用户不存在！")]
    [InlineData("13800000001", "c3a5d5e3db1f84500ea96e43e1d80fe1", "654321", "密码错误！")]
    [InlineData("13800000001", "e14fcd72fc01736928c70c08a0328de5", "123456", "账户已过期，请联系管理员充值！")]
    public async Task SignInRefusesUnknownWrongAndExpired(string phone, string md5, string password, string message)
    {
        // Login refuses with status 400 and the message as a plain string body.
        var (status, body) = await factory.PostAsync("/api/clash/register/Login", new { phone, passWord = md5 });
        Assert.Equal(400, status);
        Assert.Equal(message, (string)body);

        // SubmitUrl takes a form post and, when it refuses, answers the text "401" without an
        // access-token header.
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["userName"] = phone, ["password"] = password });
        var response = await factory.CreateClient().PostAsync("/api/clash/register/SubmitUrl", form);
        Assert.Equal("401", await response.Content.ReadAsStringAsync());
        Assert.False(response.Headers.Contains("access-token"));
    }

    [Fact]
    public async Task CheckUrlAnswers401() =>
        Assert.Equal("401", (string)(await factory.PostAsync("/api/clash/register/CheckUrl")).Body);
}

/// <summary>The program in-process on a real loopback port, so SignalR clients can use WebSockets.</summary>
public class LoopbackClashFactory : ClashFactory
{
    /// <summary>
    /// Port 0 lets the system choose a free loopback port for each factory.
    /// </summary>
    public LoopbackClashFactory() => UseKestrel(o => o.Listen(IPAddress.Loopback, 0));

    public Uri HubUrl
    {
        get
        {
            // StartServer runs the host before the address is read, so the URL points at the
            // running listener.
            StartServer();
            return new Uri(ClientOptions.BaseAddress, "hubs/OnlineHub");
        }
    }
}

/// <summary>OnlineHub with two clients over WebSockets.</summary>
public class OnlineHubTests
{
    /// <summary>
    /// Connects with the token (AccessTokenProvider, which this client sends as a bearer header, or the
    /// access_token query that browsers use) and waits for the hub's answer to SendMessageCaller("ready").
    /// </summary>
    private static async Task<(HubConnection Hub, ChannelReader<string> Events)> Connect(LoopbackClashFactory factory, string token, bool inQuery = false)
    {
        // An unbounded channel never rejects a write, so TryWrite records every callback in
        // arrival order.
        var events = Channel.CreateUnbounded<string>();
        // In query mode, the token goes on the URL and no provider is set, which covers the
        // browser path.
        var url = inQuery ? new Uri(factory.HubUrl + "?access_token=" + token) : factory.HubUrl;
        var hub = new HubConnectionBuilder().WithUrl(url, o =>
        {
            // WebSockets only, so a failed connection is not hidden by a fallback to another
            // transport.
            o.Transports = HttpTransportType.WebSockets;
            if (!inQuery) o.AccessTokenProvider = () => Task.FromResult(token);
        }).Build();
        // Handlers are registered before StartAsync, so no count sent during connection is missed.
        hub.On<int>("OnlineUserCount", n => events.Writer.TryWrite($"count {n}"));
        hub.On<string, string>("ReceiveMessage", (u, m) => events.Writer.TryWrite($"message {u} {m}"));
        hub.On<string>("ReceiveCaller", m => events.Writer.TryWrite($"caller {m}"));
        await hub.StartAsync();
        await hub.InvokeAsync("SendMessageCaller", "ready");
        return (hub, events.Reader);
    }

    private static async Task<string[]> Next(ChannelReader<string> events, int count)
    {
        // A 10-second limit for the whole read: a missing event throws OperationCanceledException
        // instead of hanging the test.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
        var list = new string[count];
        for (var i = 0; i < count; i++) list[i] = await events.ReadAsync(timeout.Token);
        return list;
    }

    /// <summary>User_OnlineUser as "UserId StudioId ConnectionId Token", by UserId.</summary>
    private static List<string> Rows(ClashFactory factory)
    {
        // Pooling=False so no pooled connection is left holding the database file between reads.
        using var connection = new SqliteConnection($"Data Source={factory.DatabaseFile("clash")};Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT UserId, StudioId, ConnectionId, Token FROM User_OnlineUser ORDER BY UserId";
        using var reader = command.ExecuteReader();
        var rows = new List<string>();
        while (reader.Read()) rows.Add($"{reader[0]} {reader[1]} {reader[2]} {reader[3]}".TrimEnd());
        return rows;
    }

    [Fact]
    public async Task TwoClientsLogInTalkAndLogOut()
    {
        // A fresh factory for each test keeps online rows and counts from other tests out.
        await using var factory = new LoopbackClashFactory();
        string t1 = factory.Token(1, "张医生", 1), t2 = factory.Token(2, "李医生", 1);
        var (h1, e1) = await Connect(factory, t1);
        var (h2, e2) = await Connect(factory, t2, inQuery: true);
        // connecting records each user from the token's claims
        Assert.Equal([$"1 1 {h1.ConnectionId}", $"2 1 {h2.ConnectionId}"], Rows(factory));

        await h1.InvokeAsync("UserLogin", t1); // updates user 1's row
        Assert.Equal([$"1 1 {h1.ConnectionId} {t1}", $"2 1 {h2.ConnectionId}"], Rows(factory));
        await h2.InvokeAsync("SendMessage", "李医生", "hi");
        await h1.InvokeAsync("UserLogout", t1);
        // Logout removes the row itself, not just its token.
        Assert.Equal([$"2 1 {h2.ConnectionId}"], Rows(factory));
        await h1.InvokeAsync("UserLogin", t1); // no row left: inserts one
        Assert.Equal([$"1 1 {h1.ConnectionId} {t1}", $"2 1 {h2.ConnectionId}"], Rows(factory));

        // each sees its own "ready" only, then the counts and the broadcast
        string[] expected = ["caller ready", "count 2", "message 李医生 hi", "count 1", "count 2"];
        // Both clients see the same five events. The update-only login earlier adds none; the
        // logout gives count 1 and the next login gives count 2.
        Assert.Equal(expected, await Next(e1, 5));
        Assert.Equal(expected, await Next(e2, 5));
        await h1.DisposeAsync();
        await h2.DisposeAsync();
    }

    [Fact]
    public async Task ClientWithoutTokenConnectsAndClosingRemovesItsRow()
    {
        await using var factory = new LoopbackClashFactory();
        string t1 = factory.Token(1, "张医生", 1), t2 = factory.Token(2, "李医生", 1);
        var (h1, e1) = await Connect(factory, t1);
        // A null token means no provider value; the connection still succeeds.
        var (h2, _) = await Connect(factory, null); // recorded only once it logs in
        Assert.Equal([$"1 1 {h1.ConnectionId}"], Rows(factory));
        await h2.InvokeAsync("UserLogin", t2);
        // Closing the connection must remove the row that UserLogin created: the first client sees
        // count 2 from that login and then count 1.
        await h2.DisposeAsync(); // closed without UserLogout

        Assert.Equal(["caller ready", "count 2", "count 1"], await Next(e1, 3));
        Assert.Equal([$"1 1 {h1.ConnectionId}"], Rows(factory));
        await h1.DisposeAsync();
    }

    [Fact]
    public async Task InvalidOrEmptyTokenChangesNothing()
    {
        await using var factory = new LoopbackClashFactory();
        string token = factory.Token(1, "张医生", 1);
        var (hub, events) = await Connect(factory, token);
        await hub.InvokeAsync("UserLogin", token);
        var before = Rows(factory);

        // Empty, malformed and wrongly signed tokens, and a logout with a malformed token, must
        // leave the rows as they were.
        await hub.InvokeAsync("UserLogin", "");
        await hub.InvokeAsync("UserLogin", "not-a-token");
        // Changing the last four characters alters only the signature part of the JWT and leaves
        // header and payload readable.
        await hub.InvokeAsync("UserLogin", token[..^4] + (token.EndsWith("AAAA") ? "BBBB" : "AAAA")); // bad signature
        await hub.InvokeAsync("UserLogout", "not-a-token");
        Assert.Equal(before, Rows(factory));

        await hub.InvokeAsync("SendMessageCaller", "end");
        Assert.Equal(["caller ready", "count 1", "caller end"], await Next(events, 3)); // no count for the invalid ones
        await hub.DisposeAsync();
    }
}
