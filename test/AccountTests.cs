/*
 * Exercises student registration through HTTP clients from the shared MCNWebApplicationFactory: a
 * registered student then signs in with its password, a reused user name answers code 400 in the
 * body, and an empty user name gets HTTP status 400. Both tests share one factory, so each uses
 * its own user names.
 */
using System.Net;
using System.Net.Http.Json;

namespace QuaviNia.XTime.MCN.Tests;

public class AccountTests : IClassFixture<MCNWebApplicationFactory>
{
    private readonly MCNWebApplicationFactory _factory;

    public AccountTests(MCNWebApplicationFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task Registered_student_signs_in_with_its_password()
    {
        var response = await _factory.CreateClient().PostAsJsonAsync("api/mcn/account/register-student",
            new { UserName = "newstudent", Password = "secret", Name = "New Student", PhoneNumber = "555", SchoolId = Guid.NewGuid(), Grade = 2 });
        var data = await response.ReadDataAsync();
        Assert.NotEqual(Guid.Empty, data["id"]!.GetValue<Guid>());

        // The two-argument client signs in with these credentials; the authorized sample route
        // echoes the user name, and a wrong password gives 401.
        var signedIn = await (await _factory.CreateClient("newstudent", "secret").GetAsync("api/MCN/sample/authorized")).ReadJsonAsync();
        Assert.Equal("newstudent", signedIn["userName"]!.GetValue<string>());
        Assert.Equal(HttpStatusCode.Unauthorized,
            (await _factory.CreateClient("newstudent", "wrong").GetAsync("api/MCN/sample/authorized")).StatusCode);
    }

    [Fact]
    public async Task Register_refuses_a_taken_user_name_and_an_empty_field()
    {
        var client = _factory.CreateClient();
        var student = new { UserName = "twice", Password = "pw", Name = "Twice" };
        await (await client.PostAsJsonAsync("api/mcn/account/register-student", student)).ReadDataAsync();
        // The second identical registration is refused; the check reads the code field of the
        // body, not the HTTP status.
        var taken = await (await client.PostAsJsonAsync("api/mcn/account/register-student", student)).ReadJsonAsync();
        Assert.Equal(400, taken["code"]!.GetValue<int>());

        // An empty UserName is checked by HTTP status 400 instead of a code in the body.
        var empty = await client.PostAsJsonAsync("api/mcn/account/register-student", new { UserName = "", Password = "pw", Name = "Nobody" });
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
    }
}
