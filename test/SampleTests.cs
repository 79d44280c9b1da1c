/*
 * Checks that the sample endpoint answers without a sign-in and returns a null userName. Its
 * authorized route answers 401 to an anonymous caller and returns the seeded admin's user name
 * when the request carries Basic credentials.
 */
using System.Net;

namespace QuaviNia.XTime.MCN.Tests;

public class SampleTests : IClassFixture<MCNWebApplicationFactory>
{
    private readonly MCNWebApplicationFactory _factory;

    public SampleTests(MCNWebApplicationFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Sample_answers_the_caller_and_authorized_needs_a_sign_in()
    {
        var anonymous = await (await _factory.CreateClient().GetAsync("api/MCN/sample")).ReadJsonAsync();
        Assert.Null(anonymous["userName"]);
        Assert.Equal(HttpStatusCode.Unauthorized, (await _factory.CreateClient().GetAsync("api/MCN/sample/authorized")).StatusCode);
        var admin = await (await _factory.Admin().GetAsync("api/MCN/sample/authorized")).ReadJsonAsync();
        Assert.Equal("admin", admin["userName"]!.GetValue<string>());
    }
}
