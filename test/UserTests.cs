/*
 * Drives the user routes over HTTP against one host and database, which xUnit's class fixture
 * shares across all tests here. Each test therefore makes its own students or school ids and
 * asserts only on those or on the seeded admin and teacher. Admin routes read, page and update
 * students, and teacher routes read and page them. App routes let a student read and change its
 * own record and list teachers.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace QuaviNia.XTime.MCN.Tests;

public class UserTests : IClassFixture<MCNWebApplicationFactory>
{
    private readonly MCNWebApplicationFactory _factory;

    public UserTests(MCNWebApplicationFactory factory)
    {
        _factory = factory;
    }

    /// <summary>
    /// Fails the test unless both the HTTP status is a success and the body code is 200.
    /// </summary>
    private static async Task<JsonNode> GetDataAsync(HttpClient client, string url)
    {
        return await (await client.GetAsync(url)).ReadDataAsync();
    }

    [Fact]
    public async Task Admin_lists_students_filtered_newest_first_and_paged()
    {
        var schoolId = Guid.NewGuid();
        foreach (var userName in new[] { "listfirst", "listsecond" })
        {
            await (await _factory.CreateClient().PostAsJsonAsync("api/mcn/account/register-student",
                new { UserName = userName, Password = "pw", Name = "Listed", SchoolId = schoolId })).ReadDataAsync();
        }

        var admin = _factory.Admin();
        // Both students share a fresh school id, so totalCount is 2 whatever the page size. Listed
        // newest first, skipping one and taking one leaves the earlier registration, listfirst.
        var page = await GetDataAsync(admin, $"api/mcn/admin/user/student/page?SchoolId={schoolId}&Status=Enable&SkipCount=1&MaxResultCount=1");
        Assert.Equal(2, page["totalCount"]!.GetValue<int>());
        Assert.Equal("listfirst", Assert.Single(page["items"]!.AsArray())!["userName"]!.GetValue<string>());
        // Both display names are Listed, so this single match shows the Name filter reaching the
        // user name.
        Assert.Equal(1, (await GetDataAsync(admin, "api/mcn/admin/user/student/page?Name=listsecond"))["totalCount"]!.GetValue<int>());
        Assert.Equal(0, (await GetDataAsync(admin, $"api/mcn/admin/user/student/page?SchoolId={schoolId}&Status=Disable"))["totalCount"]!.GetValue<int>());
        // The seeded admin is not a student, so it never shows on this page.
        Assert.Equal(0, (await GetDataAsync(admin, "api/mcn/admin/user/student/page?Name=admin"))["totalCount"]!.GetValue<int>());
    }

    [Fact]
    public async Task Admin_reads_a_student()
    {
        var (_, id) = await _factory.StudentAsync();
        var student = await GetDataAsync(_factory.Admin(), $"api/mcn/admin/user/{id}");
        Assert.Equal(id, student["id"]!.GetValue<Guid>());
        // Grade 3 comes from StudentAsync, and status and courseStatus 1 are what a fresh
        // registration reads back as.
        Assert.Equal(3, student["grade"]!.GetValue<int>());
        Assert.Equal(1, student["status"]!.GetValue<int>());
        Assert.Equal(1, student["courseStatus"]!.GetValue<int>());
    }

    [Fact]
    public async Task Admin_update_sets_status_and_school_and_a_disabled_student_cannot_sign_in()
    {
        var (student, id) = await _factory.StudentAsync();
        var admin = _factory.Admin();
        var schoolId = Guid.NewGuid();
        await (await admin.PutAsJsonAsync($"api/mcn/admin/user/{id}", new { Status = 0, SchoolId = schoolId })).ReadDataAsync();
        var read = await GetDataAsync(admin, $"api/mcn/admin/user/{id}");
        Assert.Equal(0, read["status"]!.GetValue<int>());
        Assert.Equal(schoolId, read["schoolId"]!.GetValue<Guid>());
        // Status 0 disables the account, and because Basic credentials go with every request, the
        // next call from the same client is refused with 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await student.GetAsync("api/mcn/app/user")).StatusCode);
    }

    [Fact]
    public async Task Admin_routes_answer_404_for_an_unknown_id_or_a_teacher()
    {
        var admin = _factory.Admin();
        // The seeded teacher's id is taken from the app teacher list, which the admin may also
        // call.
        var teacherId = (await GetDataAsync(admin, "api/mcn/app/user/teacher-page"))["items"]![0]!["id"]!.GetValue<Guid>();
        foreach (var id in new[] { Guid.NewGuid(), teacherId })
        {
            // Here the HTTP status is a success and the not-found is carried only in the body
            // code, so ReadJsonAsync is used rather than ReadDataAsync.
            Assert.Equal(404, (await (await admin.GetAsync($"api/mcn/admin/user/{id}")).ReadJsonAsync())["code"]!.GetValue<int>());
            var update = await admin.PutAsJsonAsync($"api/mcn/admin/user/{id}", new { Status = 1 });
            Assert.Equal(404, (await update.ReadJsonAsync())["code"]!.GetValue<int>());
        }
    }

    [Fact]
    public async Task Admin_route_refuses_a_student_and_an_unsigned_caller()
    {
        var (student, _) = await _factory.StudentAsync();
        // A signed-in student lacks the role and gets 403, while a caller with no credentials gets
        // 401.
        Assert.Equal(HttpStatusCode.Forbidden, (await student.GetAsync("api/mcn/admin/user/student/page")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await _factory.CreateClient().GetAsync("api/mcn/admin/user/student/page")).StatusCode);
    }

    [Fact]
    public async Task Teacher_reads_and_lists_students()
    {
        var (_, id) = await _factory.StudentAsync();
        var teacher = _factory.Teacher();
        var userName = (await GetDataAsync(teacher, $"api/mcn/teacher/user/{id}"))["userName"]!.GetValue<string>();
        // User names from StudentAsync are unique, so filtering by one yields exactly this
        // student.
        var page = await GetDataAsync(teacher, $"api/mcn/teacher/user/page?Name={userName}");
        Assert.Equal(id, Assert.Single(page["items"]!.AsArray())!["id"]!.GetValue<Guid>());
    }

    [Fact]
    public async Task Student_lists_teachers()
    {
        var (student, _) = await _factory.StudentAsync();
        var page = await GetDataAsync(student, "api/mcn/app/user/teacher-page");
        Assert.Equal("Teacher", Assert.Single(page["items"]!.AsArray())!["name"]!.GetValue<string>());
        Assert.Equal(0, (await GetDataAsync(student, "api/mcn/app/user/teacher-page?Name=nobody"))["totalCount"]!.GetValue<int>());
    }

    [Fact]
    public async Task Student_reads_its_own_record()
    {
        var (first, firstId) = await _factory.StudentAsync();
        var (second, secondId) = await _factory.StudentAsync();
        // Neither call carries an id, so the route must resolve the record from the signed-in
        // caller.
        Assert.Equal(firstId, (await GetDataAsync(first, "api/mcn/app/user"))["id"]!.GetValue<Guid>());
        Assert.Equal(secondId, (await GetDataAsync(second, "api/mcn/app/user"))["id"]!.GetValue<Guid>());
    }

    [Fact]
    public async Task Student_updates_its_own_course_status_and_school()
    {
        var (student, id) = await _factory.StudentAsync();
        var schoolId = Guid.NewGuid();
        await (await student.PutAsJsonAsync("api/mcn/app/user", new { CourseStatus = 0, SchoolId = schoolId })).ReadDataAsync();
        var read = await GetDataAsync(_factory.Admin(), $"api/mcn/admin/user/{id}");
        Assert.Equal(0, read["courseStatus"]!.GetValue<int>());
        Assert.Equal(schoolId, read["schoolId"]!.GetValue<Guid>());
        // The student's own update leaves status at its registered value of 1.
        Assert.Equal(1, read["status"]!.GetValue<int>());
    }

    [Fact]
    public async Task Older_user_routes_serve_admins_and_students()
    {
        var (student, id) = await _factory.StudentAsync();
        var admin = _factory.Admin();
        var schoolId = Guid.NewGuid();
        // The older routes without an admin or app segment take both the admin's update by id and
        // the student's read of its own record.
        await (await admin.PutAsJsonAsync($"api/mcn/user/{id}", new { Status = 1, SchoolId = schoolId })).ReadDataAsync();
        var own = await GetDataAsync(student, "api/mcn/user");
        Assert.Equal(schoolId, own["schoolId"]!.GetValue<Guid>());

        await (await student.PutAsJsonAsync("api/mcn/user", new { CourseStatus = 0 })).ReadDataAsync();
        Assert.Equal(0, (await GetDataAsync(admin, $"api/mcn/user/{id}"))["courseStatus"]!.GetValue<int>());
        var page = await GetDataAsync(admin, $"api/mcn/user/student/page?Name={own["userName"]!.GetValue<string>()}");
        Assert.Equal(id, Assert.Single(page["items"]!.AsArray())!["id"]!.GetValue<Guid>());
        // Only the seeded teacher is counted, since no test in this class creates teachers.
        Assert.Equal(1, (await GetDataAsync(admin, "api/mcn/user/teacher/page"))["totalCount"]!.GetValue<int>());
    }
}
