/*
 * Starts the web host. For each configured SQLite database, it resolves the file against the
 * program directory and, when the file is absent, creates it and runs its seed script. It then
 * registers controllers, transient services found by reflection, caches, one SqlSugarClient per
 * request over all configs, JWT bearer authentication and SignalR. After the build, it stores the
 * root provider for static helpers, maps the controllers and the online hub, and fills the global
 * cache once in a temporary scope before serving.
 */
using System.Reflection;
using Furion;
using Furion.DataEncryption;
using Furion.DynamicApiController;
using Furion.InstantMessaging;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Data.Sqlite;
using Zalvirio.Clash.Application.Controller.Common.Services;
using Zalvirio.Clash.Application.Controller.Info;

var builder = WebApplication.CreateBuilder(args);

// 三个库(Zalvirio_BaseData, clash, cds); 相对路径的库文件放在程序旁, 文件不存在时按 Data/{ConfigId}.sql 建库
var connectionConfigs = builder.Configuration.GetSection("ConnectionConfigs").Get<List<ConnectionConfig>>();
foreach (var config in connectionConfigs)
{
    var connectionString = new SqliteConnectionStringBuilder(config.ConnectionString);
    // Path.Combine returns the second path unchanged when it is rooted, so an absolute DataSource
    // stays as it is, while "db/clash.db" becomes the base directory plus "db/clash.db".
    connectionString.DataSource = Path.Combine(AppContext.BaseDirectory, connectionString.DataSource);
    // The rewritten string goes back into the config, so the SqlSugarClient registered below opens
    // the same file.
    config.ConnectionString = connectionString.ToString();
    if (File.Exists(connectionString.DataSource))
    {
        continue;
    }
    // Opening creates an empty file under Microsoft.Data.Sqlite's default ReadWriteCreate mode, so
    // on the next start the file exists and seeding is skipped, even if no script was found this
    // time.
    using var connection = new SqliteConnection(config.ConnectionString);
    connection.Open();
    var script = Path.Combine(AppContext.BaseDirectory, "Data", config.ConfigId + ".sql");
    if (File.Exists(script))
    {
        using var command = connection.CreateCommand();
        command.CommandText = File.ReadAllText(script);
        command.ExecuteNonQuery();
    }
}

// WarningTipsModel.TotalScore 是公共字段, 应答须带上它
builder.Services.AddControllers().AddJsonOptions(e => e.JsonSerializerOptions.IncludeFields = true).AddDynamicApiControllers();
// Each concrete ITransient class is registered once for every other interface it implements,
// leaving out the two markers; a class with two service interfaces gets two transient
// registrations, each giving a new instance.
foreach (var type in typeof(Program).Assembly.GetTypes().Where(e => e.IsClass && !e.IsAbstract && typeof(ITransient).IsAssignableFrom(e)))
{
    foreach (var service in type.GetInterfaces().Where(e => e != typeof(ITransient) && e != typeof(IPrivateDependency)))
    {
        builder.Services.AddTransient(service, type);
    }
}
builder.Services.AddFusionCache();
builder.Services.AddMemoryCache();
builder.Services.AddHttpContextAccessor();
// Scoped, so each request gets one client and its connections, and the container disposes them
// when the scope ends.
builder.Services.AddScoped(_ => new SqlSugarClient(connectionConfigs));
// The interface resolves to the same scoped instance, not a second client, so both names share
// connections and transactions.
builder.Services.AddScoped<ISqlSugarClient>(e => e.GetRequiredService<SqlSugarClient>());
builder.Services.AddScoped<ISqlSugarRepository, SqlSugarRepository>();
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
{
    options.TokenValidationParameters = JWTEncryption.GetValidationParameters(builder.Configuration);
    // SignalR 的 WebSocket 连接把令牌放在查询串 access_token 中
    options.Events = new JwtBearerEvents
    {
        OnMessageReceived = context =>
        {
            string token = context.Request.Query["access_token"];
            // When the query value is empty, context.Token stays null and the handler falls back
            // to the Authorization header.
            if (!string.IsNullOrEmpty(token))
            {
                context.Token = token;
            }
            return Task.CompletedTask;
        }
    };
});
builder.Services.AddSignalR();

var app = builder.Build();
// This must be set before the cache fill below and before any static helper that reads the root
// provider.
App.RootServices = app.Services;
app.UseAuthentication();
app.MapControllers();
app.MapHub<OnlineHub>(typeof(OnlineHub).GetCustomAttribute<MapHubAttribute>().Pattern);

// A scope is needed because the SqlSugarClient is registered as scoped; disposing the scope also
// disposes any client it created before app.Run.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<ICommonService>().SetGlobalCache();
}

app.Run();

public partial class Program { }
