using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace QuaviNia.XTime.MCN.Tests;

/// <summary>
/// The real host on a temporary SQLite file, with the seeded admin and teacher of appsettings.json.
/// </summary>
public class MCNWebApplicationFactory : WebApplicationFactory<Program>
{
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"mcn-test-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={_databasePath};Pooling=false");
    }

    public HttpClient CreateClient(string userName, string password)
    {
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
            "Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes($"{userName}:{password}")));
        return client;
    }

    public HttpClient Admin() => CreateClient("admin", "admin123");

    public HttpClient Teacher() => CreateClient("teacher", "teacher123");

    /// <summary>
    /// Registers a student with a new user name and returns it signed in, with its id.
    /// </summary>
    public async Task<(HttpClient Client, Guid Id)> StudentAsync()
    {
        var userName = $"stu{Guid.NewGuid():N}"[..12];
        var response = await CreateClient().PostAsJsonAsync("api/mcn/account/register-student",
            new { UserName = userName, Password = "pw", Name = "Student " + userName, Grade = 3 });
        var id = (await response.ReadDataAsync())["id"]!.GetValue<Guid>();
        return (CreateClient(userName, "pw"), id);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        File.Delete(_databasePath);
    }
}

public static class HttpJsonExtensions
{
    /// <summary>
    /// Reads a ResponseData answer, checks that its code is 200 and returns its data.
    /// </summary>
    public static async Task<JsonNode> ReadDataAsync(this HttpResponseMessage response)
    {
        var body = await response.ReadJsonAsync();
        Assert.Equal(200, body["code"]!.GetValue<int>());
        return body["data"];
    }

    public static async Task<JsonNode> ReadJsonAsync(this HttpResponseMessage response)
    {
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return JsonNode.Parse(await response.Content.ReadAsStringAsync())!;
    }
}
