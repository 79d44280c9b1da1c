/*
 * Drives the admin catalogue routes for plan albums, plans, plan items, exams and exam questions
 * over HTTP through one admin client from the shared factory. TreeAsync builds a fresh album,
 * plan, item, exam and question chain, and tests use a new GUID name, so tests sharing the
 * factory's data filter by that name or by fresh ids and don't see each other's rows. The private
 * helpers prefix routes with the admin base path and read the data node, an id from it, or the
 * code of the whole body, so not-found answers are checked as code 404 in the body.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace QuaviNia.XTime.MCN.Tests;

public class CatalogueTests : IClassFixture<MCNWebApplicationFactory>
{
    /// <summary>
    /// Base path that every helper prepends; tests pass routes relative to it.
    /// </summary>
    private const string Admin = "api/mcn/admin/";
    private readonly MCNWebApplicationFactory _factory;
    /// <summary>
    /// xUnit builds a new class instance per test, so each test gets its own admin client over the
    /// same factory.
    /// </summary>
    private readonly HttpClient _admin;

    public CatalogueTests(MCNWebApplicationFactory factory)
    {
        _factory = factory;
        _admin = factory.Admin();
    }

    [Fact]
    public async Task Album_is_created_read_paged_updated_disabled_and_deleted()
    {
        var name = Guid.NewGuid().ToString("N");
        // Two albums share the name prefix: a with Sort 2 and b with Sort 1.
        var id = await PostAsync("plan-albums", new { Name = name + "a", Description = "d", Grade = 3, Sort = 2 });
        await PostAsync("plan-albums", new { Name = name + "b", Grade = 3, Sort = 1 });
        // A new album starts at status 1.
        Assert.Equal("d 1", Fields(await GetAsync("plan-albums/" + id), "description", "status"));
        // With MaxResultCount 1 the page holds one row, yet totalCount still counts both matches;
        // the expected row is b.
        var page = await GetAsync($"plan-albums/page?Name={name}&Grade=3&Status=1&MaxResultCount=1");
        Assert.Equal($"2 {name}b", $"{page["totalCount"]} {Assert.Single(page["items"]!.AsArray())!["name"]}");

        await PutAsync("plan-albums/" + id, new { Name = name + "c", Grade = 4, Sort = 0 });
        // Status goes in the query string, and PutAsync sends null as the JSON body.
        await PutAsync($"plan-albums/status/{id}?status=0");
        // The update sent no Description, so only name, grade and status are checked.
        Assert.Equal($"{name}c 4 0", Fields(await GetAsync("plan-albums/" + id), "name", "grade", "status"));
        // Album a is now disabled, so filtering on Status=1 leaves only b.
        page = await GetAsync($"plan-albums/page?Name={name}&Status=1");
        Assert.Equal(name + "b", Assert.Single(page["items"]!.AsArray())!["name"]!.ToString());

        await DeleteAsync("plan-albums/" + id);
        // A deleted album answers code 404 in the body, so CodeAsync is used instead of GetAsync.
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "plan-albums/" + id)));
    }

    [Fact]
    public async Task Copy_makes_a_new_album_with_copies_of_its_plans_items_exams_and_questions()
    {
        var tree = await TreeAsync();
        // Copying is a GET route here, and only the HTTP success status is checked.
        Assert.True((await _admin.GetAsync($"{Admin}plan-albums/copy/{tree.Album}")).IsSuccessStatusCode);

        // The copy also matches the name filter; it is expected as the second row, named with "
        // (copy)" appended, keeping grade 2 and one plan.
        var copy = (await GetAsync($"plan-albums/page?Name={tree.Name}"))["items"]![1]!;
        Assert.Equal($"{tree.Name} (copy) 2 1", Fields(copy, "name", "grade", "planCount"));
        var plan = (await GetAsync($"plans/page?PlanAlbumId={copy["id"]}"))["items"]![0]!;
        var item = (await GetAsync($"plan-items/page?PlanId={plan["id"]}"))["items"]![0]!;
        // Exams are read by their plan item's id; the copied exam keeps PassScore 5, TotalScore 4
        // from its one question, and that one question.
        Assert.Equal("Quiz 5 4 1", Fields(await GetAsync($"exams/{item["id"]}"), "name", "passScore", "totalScore", "questionCount"));
    }

    [Fact]
    public async Task Teacher_pages_the_albums_the_admin_pages_but_may_not_create_one()
    {
        var name = Guid.NewGuid().ToString("N");
        await PostAsync("plan-albums", new { Name = name, Grade = 1 });
        var admin = await GetAsync($"plan-albums/page?Name={name}");
        // The teacher route must return exactly the admin page for the same filter, compared as
        // JSON text.
        var teacher = await DataAsync(_factory.Teacher().GetAsync($"api/mcn/teacher/plan-albums/page?Name={name}"));
        Assert.Equal(1, teacher["totalCount"]!.GetValue<int>());
        Assert.Equal(admin.ToJsonString(), teacher.ToJsonString());
        // A teacher client on an admin route is refused with HTTP status 403, not a code in the
        // body.
        var response = await _factory.Teacher().PostAsJsonAsync(Admin + "plan-albums", new { Name = name });
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }

    [Fact]
    public async Task Plans_are_inserted_read_paged_with_item_counts_updated_disabled_and_deleted()
    {
        var tree = await TreeAsync();
        // Sort -1 is expected to list the new plan ahead of the tree's Day 1.
        var id = await PostAsync("plans", new { PlanAlbumId = tree.Album, Name = "Day 0", Sort = -1 });
        Assert.Equal("Day 0 1", Fields(await GetAsync("plans/" + id), "name", "status"));
        var items = (await GetAsync($"plans/page?PlanAlbumId={tree.Album}"))["items"]!;
        // The new plan has no items, and Day 1 has the tree's one, hence 0 then 1.
        Assert.Equal($"{id} 0 1", $"{items[0]!["id"]} {items[0]!["itemCount"]} {items[1]!["itemCount"]}");

        await PutAsync("plans/" + id, new { Name = "Day 9", Sort = 9 });
        await PutAsync($"plans/status/{id}?status=0");
        // Only the disabled plan matches Status=0, which also shows that the update set its name
        // and sort.
        var plan = Assert.Single((await GetAsync($"plans/page?PlanAlbumId={tree.Album}&Status=0"))["items"]!.AsArray())!;
        Assert.Equal("Day 9 9", Fields(plan, "name", "sort"));
        await DeleteAsync("plans/" + id);
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "plans/" + id)));
    }

    [Fact]
    public async Task Plan_items_are_inserted_read_paged_with_has_exam_updated_disabled_and_deleted()
    {
        var tree = await TreeAsync();
        // Sort -1 again puts the new item first; it has no exam while the tree's Read has one,
        // hence false then true.
        var id = await PostAsync("plan-items", new { PlanId = tree.Plan, Name = "Write", Content = "c", Sort = -1 });
        Assert.Equal("c 1", Fields(await GetAsync("plan-items/" + id), "content", "status"));
        var items = (await GetAsync($"plan-items/page?PlanId={tree.Plan}"))["items"]!;
        Assert.Equal($"{id} false true", $"{items[0]!["id"]} {items[0]!["hasExam"]} {items[1]!["hasExam"]}");

        await PutAsync("plan-items/" + id, new { Name = "Draw", Content = "e" });
        await PutAsync($"plan-items/status/{id}?status=0");
        Assert.Equal("Draw e 0", Fields(await GetAsync("plan-items/" + id), "name", "content", "status"));
        await DeleteAsync("plan-items/" + id);
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "plan-items/" + id)));
    }

    [Fact]
    public async Task Exam_is_created_then_updated_and_sums_its_enabled_questions()
    {
        var tree = await TreeAsync();
        // PUT on exams/{item id} returns the item's existing exam id, so a second PUT updates the
        // exam rather than adding one.
        Assert.Equal(tree.Exam, await PutAsync("exams/" + tree.Item, new { Name = "Test", PassScore = 7 }));
        // A 6-point question is added and then disabled; TotalScore stays 4 and QuestionCount 1,
        // so only enabled questions are summed.
        await PostAsync($"exam-questions?examId={tree.Exam}", new[] { new { Title = "2+2", Answer = "4", Score = 6 } });
        // The question list is a bare array; index 0 is expected to be the new question, sorted
        // ahead of the tree's Sort 1 one.
        var question = (await GetAsync("exam-questions/" + tree.Exam))[0]!["id"];
        await PutAsync($"exam-questions/status/{question}?status=0");
        Assert.Equal("Test 7 4 1", Fields(await GetAsync("exams/" + tree.Item), "name", "passScore", "totalScore", "questionCount"));
    }

    [Fact]
    public async Task Questions_are_inserted_listed_by_sort_replaced_disabled_and_deleted()
    {
        var tree = await TreeAsync();
        var route = $"exam-questions?examId={tree.Exam}";
        // POST takes an array and returns the exam id; with the tree's "1+1" at Sort 1, the list
        // by sort reads a, 1+1, b.
        Assert.Equal(tree.Exam, await PostAsync(route, new[] { new { Title = "b", Answer = "x", Sort = 3 }, new { Title = "a", Answer = "x", Sort = 0 } }));
        var list = await GetAsync("exam-questions/" + tree.Exam);
        Assert.Equal("a 1+1 b", string.Join(" ", list.AsArray().Select(x => x!["title"])));

        // PUT with an array replaces the whole set, so only c remains.
        Assert.Equal(tree.Exam, await PutAsync(route, new[] { new { Title = "c", Answer = "y", Sort = 1 } }));
        var question = Assert.Single((await GetAsync("exam-questions/" + tree.Exam)).AsArray())!;
        await PutAsync($"exam-questions/status/{question["id"]}?status=0");
        // A disabled question is still listed, with status 0, so this list is not filtered by
        // status.
        question = Assert.Single((await GetAsync("exam-questions/" + tree.Exam)).AsArray())!;
        Assert.Equal("c 0", Fields(question, "title", "status"));
        await DeleteAsync($"exam-questions/{question["id"]}");
        // Deleting the last question leaves an empty array, not 404.
        Assert.Empty((await GetAsync("exam-questions/" + tree.Exam)).AsArray());
    }

    [Fact]
    public async Task Unknown_parents_and_ids_answer_404()
    {
        var unknown = Guid.NewGuid();
        var questions = new[] { new { Title = "x", Answer = "x" } };
        // Every read or write against an unknown parent or id must answer code 404.
        var requests = new List<Func<Task<HttpResponseMessage>>>
        {
            () => _admin.PostAsJsonAsync(Admin + "plans", new { PlanAlbumId = unknown, Name = "x" }),
            () => _admin.PostAsJsonAsync(Admin + "plan-items", new { PlanId = unknown, Name = "x" }),
            () => _admin.PutAsJsonAsync(Admin + "exams/" + unknown, new { Name = "x" }),
            () => _admin.GetAsync(Admin + "exams/" + unknown),
            () => _admin.PostAsJsonAsync($"{Admin}exam-questions?examId={unknown}", questions),
            () => _admin.PutAsJsonAsync($"{Admin}exam-questions?examId={unknown}", questions)
        };
        // Each resource gets a status call and a delete; all but questions also get a PUT by id.
        foreach (var resource in new[] { "plan-albums/", "plans/", "plan-items/", "exam-questions/" })
        {
            // C# gives each foreach iteration its own variable, so each captured lambda keeps its
            // own resource.
            requests.Add(() => _admin.PutAsync($"{Admin}{resource}status/{unknown}?status=0", null));
            requests.Add(() => _admin.DeleteAsync(Admin + resource + unknown));
            if (resource != "exam-questions/")
            {
                requests.Add(() => _admin.PutAsJsonAsync(Admin + resource + unknown, new { Name = "x" }));
            }
        }

        foreach (var request in requests)
        {
            Assert.Equal(404, await CodeAsync(request()));
        }
    }

    [Fact]
    public async Task Deleting_an_album_removes_its_plans_items_exams_and_questions()
    {
        var tree = await TreeAsync();
        // Only the album is deleted; the plan, the item and the exam (read by item id) must answer
        // 404, and the question list must come back empty.
        await DeleteAsync("plan-albums/" + tree.Album);
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "plans/" + tree.Plan)));
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "plan-items/" + tree.Item)));
        Assert.Equal(404, await CodeAsync(_admin.GetAsync(Admin + "exams/" + tree.Item)));
        Assert.Empty((await GetAsync("exam-questions/" + tree.Exam)).AsArray());
    }

    /// <summary>
    /// An album (Grade 2) with one plan, one item, its exam (PassScore 5) and one question (Score 4).
    /// </summary>
    private async Task<(string Name, Guid Album, Guid Plan, Guid Item, Guid Exam)> TreeAsync()
    {
        // The fresh name, 32 hex digits in N format, lets page queries filter to this tree alone.
        var name = Guid.NewGuid().ToString("N");
        var album = await PostAsync("plan-albums", new { Name = name, Grade = 2 });
        var plan = await PostAsync("plans", new { PlanAlbumId = album, Name = "Day 1" });
        var item = await PostAsync("plan-items", new { PlanId = plan, Name = "Read" });
        // The exam is created by PUT on its item's id, and its own id comes back.
        var exam = await PutAsync("exams/" + item, new { Name = "Quiz", PassScore = 5 });
        // Score 4 and PassScore 5 are the figures the copy and exam tests check; Sort 1 is what
        // places this question between a and b in the question test.
        await PostAsync($"exam-questions?examId={exam}", new[] { new { Title = "1+1", Answer = "2", Score = 4, Sort = 1 } });
        return (name, album, plan, item, exam);
    }

    /// <summary>
    /// Joins the named properties with spaces so one assertion checks several fields; a missing
    /// property prints as empty and a string value prints without quotes.
    /// </summary>
    private static string Fields(JsonNode node, params string[] names) => string.Join(" ", names.Select(x => node[x]));

    /// <summary>
    /// Post, Put and Delete all expect the answer's data to carry an id and return it.
    /// </summary>
    private Task<Guid> PostAsync(string route, object body) => IdAsync(_admin.PostAsJsonAsync(Admin + route, body));

    /// <summary>
    /// The body defaults to null for status routes that take only a query string.
    /// </summary>
    private Task<Guid> PutAsync(string route, object body = null) => IdAsync(_admin.PutAsJsonAsync(Admin + route, body));

    private Task<Guid> DeleteAsync(string route) => IdAsync(_admin.DeleteAsync(Admin + route));

    private Task<JsonNode> GetAsync(string route) => DataAsync(_admin.GetAsync(Admin + route));

    private static async Task<JsonNode> DataAsync(Task<HttpResponseMessage> request) => await (await request).ReadDataAsync();

    private static async Task<Guid> IdAsync(Task<HttpResponseMessage> request) => (await DataAsync(request))["id"]!.GetValue<Guid>();

    /// <summary>
    /// Reads the code from the whole body, so it also works for answers with no data, such as 404.
    /// </summary>
    private static async Task<int> CodeAsync(Task<HttpResponseMessage> request) => (await (await request).ReadJsonAsync())["code"]!.GetValue<int>();
}
