/*
 * Runs the real program in-process through WebApplicationFactory, with each of the three
 * connection configs pointed at its own SQLite file in a new temporary folder. Tests call it over
 * HTTP with PostAsync, read the database files directly through DatabaseFile, and create JWTs with
 * Token without going through Login.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Furion.DataEncryption;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalvirio.Clash.Tests;

/// <summary>Starts the real program in-process on fresh database files made from src/Data.</summary>
public class ClashFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// A new GUID folder for each factory instance, so two factories never share database files.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "clash-tests", Guid.NewGuid().ToString("N"));

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        Directory.CreateDirectory(_folder);
        string[] configIds = ["Zalvirio_BaseData", "clash", "cds"];
        // Settings are keyed by array index, so the order of configIds decides which
        // ConnectionConfigs entry each file path overrides.
        for (var i = 0; i < configIds.Length; i++)
        {
            builder.UseSetting($"ConnectionConfigs:{i}:ConnectionString", $"Data Source={Path.Combine(_folder, configIds[i] + ".db")}");
        }
    }

    public string DatabaseFile(string configId) => Path.Combine(_folder, configId + ".db");

    /// <summary>POSTs the body as JSON and returns the status and the parsed answer.</summary>
    public async Task<(int Status, JsonNode Body)> PostAsync(string path, object body = null)
    {
        var response = await CreateClient().PostAsJsonAsync(path, body ?? new { });
        var text = await response.Content.ReadAsStringAsync();
        // An empty answer, or one that is not a JSON object or array (a plain error message, for
        // example), becomes a JSON string value, so callers can compare it with (string)body.
        return ((int)response.StatusCode, text.Length > 0 && (text[0] == '{' || text[0] == '[') ? JsonNode.Parse(text) : JsonValue.Create(text));
    }

    /// <summary>A token made the way Login makes it.</summary>
    public string Token(int userId, string userName, int studioId)
    {
        // Reading Services builds and starts the host before Encrypt is called.
        _ = Services;
        return JWTEncryption.Encrypt(new Dictionary<string, object> { { "UserId", userId }, { "UserName", userName }, { "StudioId", studioId } });
    }
}
