/*
 * Covers assigning a plan album to students and what students, teachers and admins see and change
 * afterwards. ArrangeAsync builds one album of two plans and three items, gives item A1 a
 * two-question exam, creates a new student through the factory, assigns the album and returns the
 * student's client, its id, the album id and its three user plan item ids. Each test calls it
 * afresh, so every test has its own student and album, and tests sharing the factory's data don't
 * interfere. Status 2 marks an item or plan completed throughout.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace QuaviNia.XTime.MCN.Tests;

public class LearningTests : IClassFixture<MCNWebApplicationFactory>
{
    private readonly MCNWebApplicationFactory _factory;
    /// <summary>
    /// xUnit builds a new class instance per test, so each test gets its own admin client over the
    /// same factory.
    /// </summary>
    private readonly HttpClient _admin;

    public LearningTests(MCNWebApplicationFactory factory)
    {
        _factory = factory;
        _admin = factory.Admin();
    }

    /// <summary>
    /// An album of plan A (items A1 with a two-question exam, A2) and plan B (item B1), assigned from
    /// today to a new student; the student's items come back in the order A1, A2, B1.
    /// </summary>
    private async Task<(HttpClient Student, Guid StudentId, Guid AlbumId, Guid[] Items)> ArrangeAsync()
    {
        var albumId = await PostAsync("api/mcn/admin/plan-albums", new { Name = "Album", Grade = 3 });
        var planItemIds = new List<Guid>();
        foreach (var (plan, items) in new[] { ("A", new[] { "A1", "A2" }), ("B", new[] { "B1" }) })
        {
            // A plan's Sort is the character code of its name, 65 for A and 66 for B, so A comes
            // before B.
            var planId = await PostAsync("api/mcn/admin/plans", new { PlanAlbumId = albumId, Name = plan, Sort = (int)plan[0] });
            for (var i = 0; i < items.Length; i++)
            {
                // An item's Sort is its index in the array, so A1 comes before A2.
                planItemIds.Add(await PostAsync("api/mcn/admin/plan-items", new { PlanId = planId, Name = items[i], Content = "Read", Sort = i }));
            }
        }

        // A1 is the first id added, since plan A and its items are posted first.
        var itemA1 = planItemIds[0];
        // The exam is created by PUT on A1's plan item id; two 5-point questions give a total of
        // 10 against PassScore 5.
        var examId = (await (await _admin.PutAsJsonAsync($"api/mcn/admin/exams/{itemA1}", new { Name = "Quiz", PassScore = 5 })).ReadDataAsync())["id"]!.GetValue<Guid>();
        // The answers Two and Four are what the grading and answer-hiding tests look for.
        await (await _admin.PostAsJsonAsync($"api/mcn/admin/exam-questions?examId={examId}", new[]
        {
            new { Title = "1+1", Options = "2|3", Answer = "Two", Score = 5, Sort = 1 },
            new { Title = "2+2", Options = "4|5", Answer = "Four", Score = 5, Sort = 2 }
        })).ReadDataAsync();

        var (student, studentId) = await _factory.StudentAsync();
        // Assigning answers the ids of new assignments; exactly one shows this student received
        // the album.
        var ids = (await (await _admin.PostAsJsonAsync("api/mcn/admin/user-plan-albums", new { PlanAlbumId = albumId, UserIds = new[] { studentId } })).ReadDataAsync())["ids"]!.AsArray();
        Assert.Single(ids);
        // The student's album view nests items under plans; flattening them in order gives A1, A2,
        // B1, which tests index as 0, 1 and 2.
        var album = await (await student.GetAsync($"api/mcn/app/user-plan-albums/{albumId}")).ReadDataAsync();
        var userItems = album["plans"]!.AsArray().SelectMany(x => x!["items"]!.AsArray())
            .Select(x => x!["userPlanItemId"]!.GetValue<Guid>()).ToArray();
        return (student, studentId, albumId, userItems);
    }

    private async Task<Guid> PostAsync(string url, object body)
    {
        return (await (await _admin.PostAsJsonAsync(url, body)).ReadDataAsync())["id"]!.GetValue<Guid>();
    }

    /// <summary>
    /// Returns the whole body, so callers can read either code or data.planStatus.
    /// </summary>
    private static async Task<JsonNode> PutStatusAsync(HttpClient client, string url, Guid item, int status)
    {
        return await (await client.PutAsJsonAsync(url, new { UserPlanItemId = item, Status = status })).ReadJsonAsync();
    }

    [Fact]
    public async Task Assigning_gives_students_their_plans_once_and_skips_the_rest()
    {
        var (_, studentId, albumId, items) = await ArrangeAsync();
        Assert.Equal(3, items.Length);

        // Reassigning through the teacher route adds nothing: the student already has the album
        // and the other id is a fresh GUID, so ids comes back empty.
        var again = await (await _factory.Teacher().PostAsJsonAsync("api/mcn/teacher/user-plan-albums",
            new { PlanAlbumId = albumId, UserIds = new[] { studentId, Guid.NewGuid() } })).ReadDataAsync();
        Assert.Empty(again["ids"]!.AsArray());
        // An unknown album answers code 404.
        var unknown = await (await _admin.PostAsJsonAsync("api/mcn/admin/user-plan-albums", new { PlanAlbumId = Guid.NewGuid(), UserIds = new[] { studentId } })).ReadJsonAsync();
        Assert.Equal(404, unknown["code"]!.GetValue<int>());

        // The admin client calls both the admin and the teacher paths, and each must list the
        // student's plans.
        foreach (var url in new[] { "api/mcn/admin/user-plan-albums", "api/mcn/teacher/user-plan-albums" })
        {
            var plans = await (await _admin.GetAsync($"{url}/{albumId}?UserId={studentId}")).ReadDataAsync();
            Assert.Equal(new[] { "A", "B" }, plans["items"]!.AsArray().Select(x => x!["planName"]!.GetValue<string>()));
            // Plans are dated one per day from today: A today, B tomorrow.
            Assert.Equal(DateTime.Today.AddDays(1), plans["items"]![1]!["planDate"]!.GetValue<DateTime>());
        }
    }

    [Fact]
    public async Task Student_sees_its_albums_and_the_plans_under_one()
    {
        var (student, _, albumId, _) = await ArrangeAsync();

        // "Alb" matches "Album"; the fresh student has only this album, with two plans.
        var page = await (await student.GetAsync("api/mcn/app/user-plan-albums/page?Name=Alb")).ReadDataAsync();
        Assert.Equal(1, page["totalCount"]!.GetValue<int>());
        Assert.Equal(2, page["items"]![0]!["planCount"]!.GetValue<int>());
        var album = await (await student.GetAsync($"api/mcn/app/user-plan-albums/{albumId}")).ReadDataAsync();
        Assert.Equal(2, album["plans"]!.AsArray().Count);
        // Plan A carries two items.
        Assert.Equal(2, album["plans"]![0]!["itemCount"]!.GetValue<int>());

        var (other, _) = await _factory.StudentAsync();
        // A second student gets 404 for an album assigned only to the first.
        Assert.Equal(404, (await (await other.GetAsync($"api/mcn/app/user-plan-albums/{albumId}")).ReadJsonAsync())["code"]!.GetValue<int>());
    }

    [Fact]
    public async Task Today_lists_the_plans_due_that_are_not_completed()
    {
        var (student, _, _, items) = await ArrangeAsync();

        // Today only plan A is listed.
        Assert.Single((await (await student.GetAsync("api/mcn/user/plans/today")).ReadDataAsync()).AsArray());
        var tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
        // Tomorrow lists two: B, dated then, and A, dated today but not completed.
        Assert.Equal(2, (await (await student.GetAsync($"api/mcn/user/plans/today?Date={tomorrow}")).ReadDataAsync()).AsArray().Count);

        await PutStatusAsync(student, "api/mcn/app/user-plan-items/status", items[2], 2);
        // Completing B1, the only item of B, completes plan B, so tomorrow's list drops to A
        // alone.
        Assert.Single((await (await student.GetAsync($"api/mcn/user/plans/today?Date={tomorrow}")).ReadDataAsync()).AsArray());
    }

    [Fact]
    public async Task Item_info_shows_the_exam_questions_without_answers()
    {
        var (student, _, _, items) = await ArrangeAsync();

        // items[0] is A1, the item with the exam.
        var info = await (await student.GetAsync($"api/mcn/app/user-plan-items/{items[0]}")).ReadDataAsync();
        Assert.Equal("A1", info["name"]!.GetValue<string>());
        Assert.NotNull(info["examId"]);
        Assert.Equal(new[] { "1+1", "2+2" }, info["questions"]!.AsArray().Select(x => x!["title"]!.GetValue<string>()));
        // The answer text "Two" must appear nowhere in the JSON.
        Assert.DoesNotContain("Two", info.ToJsonString());
    }

    [Fact]
    public async Task Item_status_rolls_up_to_the_plan()
    {
        var (student, _, _, items) = await ArrangeAsync();
        const string url = "api/mcn/app/user-plan-items/status";

        // A1 at 1 puts plan A at 1; completing A1 while A2 is untouched keeps A at 1.
        Assert.Equal(1, (await PutStatusAsync(student, url, items[0], 1))["data"]!["planStatus"]!.GetValue<int>());
        var completed = (await PutStatusAsync(student, url, items[0], 2))["data"]!;
        Assert.Equal(1, completed["planStatus"]!.GetValue<int>());
        // With A2 completed too, every item of A is complete and plan A becomes 2; B1 at 0 leaves
        // plan B at 0.
        Assert.Equal(2, (await PutStatusAsync(student, url, items[1], 2))["data"]!["planStatus"]!.GetValue<int>());
        Assert.Equal(0, (await PutStatusAsync(student, url, items[2], 0))["data"]!["planStatus"]!.GetValue<int>());

        var info = await (await student.GetAsync($"api/mcn/app/user-plan-items/{items[0]}")).ReadDataAsync();
        // Completing A1 stamped a completion time that the item read still shows.
        Assert.NotNull(info["completionTime"]);
    }

    [Fact]
    public async Task Answers_are_graded_saved_and_complete_the_item()
    {
        var (student, _, _, items) = await ArrangeAsync();
        var questions = (await (await student.GetAsync($"api/mcn/app/user-plan-items/{items[0]}")).ReadDataAsync())["questions"]!.AsArray();

        // Grading trims spaces and ignores case: " two " matches Two while "five" misses Four, so
        // the score is 5 of 10, which meets PassScore 5 and passes.
        var sheet = await (await student.PostAsJsonAsync("api/mcn/app/user-plan-items/answer", new
        {
            UserPlanItemId = items[0],
            Answers = new[]
            {
                new { QuestionId = questions[0]!["id"]!.GetValue<Guid>(), Answer = " two " },
                new { QuestionId = questions[1]!["id"]!.GetValue<Guid>(), Answer = "five" }
            }
        })).ReadDataAsync();
        Assert.Equal(5, sheet["score"]!.GetValue<int>());
        Assert.Equal(10, sheet["totalScore"]!.GetValue<int>());
        Assert.True(sheet["isPassed"]!.GetValue<bool>());
        Assert.Equal(new[] { true, false }, sheet["items"]!.AsArray().Select(x => x!["isCorrect"]!.GetValue<bool>()));

        // The history for A1 is the saved sheet, and it shows the correct answers that the item
        // read hides.
        var history = await (await student.GetAsync($"api/mcn/user/user-exam-histories/{items[0]}")).ReadDataAsync();
        Assert.Equal(sheet["id"]!.GetValue<Guid>(), history["id"]!.GetValue<Guid>());
        Assert.Equal("Four", history["items"]![1]!["correctAnswer"]!.GetValue<string>());
        // Submitting the answers also completed A1.
        Assert.Equal(2, (await (await student.GetAsync($"api/mcn/app/user-plan-items/{items[0]}")).ReadDataAsync())["status"]!.GetValue<int>());
        // A2 has no submitted sheet, so its history answers 404.
        Assert.Equal(404, (await (await student.GetAsync($"api/mcn/user/user-exam-histories/{items[1]}")).ReadJsonAsync())["code"]!.GetValue<int>());
    }

    [Fact]
    public async Task A_student_cannot_touch_another_students_item_nor_answer_an_item_without_exam()
    {
        var (student, _, _, items) = await ArrangeAsync();
        var (other, _) = await _factory.StudentAsync();

        // Another student gets 404 when reading, setting status on or answering the first
        // student's item.
        Assert.Equal(404, (await (await other.GetAsync($"api/mcn/app/user-plan-items/{items[0]}")).ReadJsonAsync())["code"]!.GetValue<int>());
        Assert.Equal(404, (await PutStatusAsync(other, "api/mcn/app/user-plan-items/status", items[0], 2))["code"]!.GetValue<int>());
        var foreign = await other.PostAsJsonAsync("api/mcn/app/user-plan-items/answer", new { UserPlanItemId = items[0] });
        Assert.Equal(404, (await foreign.ReadJsonAsync())["code"]!.GetValue<int>());

        // Answering an item with no exam answers code 400, not 404.
        var noExam = await student.PostAsJsonAsync("api/mcn/app/user-plan-items/answer", new { UserPlanItemId = items[1] });
        Assert.Equal(400, (await noExam.ReadJsonAsync())["code"]!.GetValue<int>());
    }

    [Fact]
    public async Task Older_student_controller_serves_today_list_item_and_status()
    {
        var (student, _, albumId, items) = await ArrangeAsync();

        // The older routes under api/mcn/user/plan serve the same data: one plan due today.
        Assert.Single((await (await student.GetAsync("api/mcn/user/plan/today")).ReadDataAsync()).AsArray());
        // The album's list holds its two plans.
        var list = await (await student.GetAsync($"api/mcn/user/plan/list?PlanAlbumId={albumId}")).ReadDataAsync();
        Assert.Equal(2, list["items"]!.AsArray().Count);
        Assert.Equal("A2", (await (await student.GetAsync($"api/mcn/user/plan/item/info?UserPlanItemId={items[1]}")).ReadDataAsync())["name"]!.GetValue<string>());
        await PutStatusAsync(student, "api/mcn/user/plan/item/status", items[2], 2);
        // Completing B1, the only item of B, makes one completed plan.
        Assert.Equal(1, (await (await student.GetAsync("api/mcn/user/plan/list")).ReadDataAsync())["completedCount"]!.GetValue<int>());
    }

    [Fact]
    public async Task Teachers_and_admins_follow_a_students_plans()
    {
        var (student, studentId, albumId, items) = await ArrangeAsync();
        var teacher = _factory.Teacher();
        // Submitting A1 with no answers scores 0, which lastScore then shows to staff, and it also
        // completes A1.
        await (await student.PostAsJsonAsync("api/mcn/app/user-plan-items/answer", new { UserPlanItemId = items[0] })).ReadDataAsync();

        // The teacher and admin routes must agree for the same student.
        foreach (var (client, prefix) in new[] { (teacher, "api/mcn/teacher/plans"), (_admin, "api/mcn/admin/plans") })
        {
            Assert.Single((await (await client.GetAsync($"{prefix}/user-today?UserId={studentId}")).ReadDataAsync()).AsArray());
            var info = await (await client.GetAsync($"{prefix}/item-info?UserPlanItemId={items[0]}")).ReadDataAsync();
            Assert.Equal(0, info["lastScore"]!.GetValue<int>());
        }

        // Staff can set a student's item status: A2 at 1 keeps plan A at 1, and A2 at 2 completes
        // plan A, since A1 is already completed.
        Assert.Equal(1, (await PutStatusAsync(teacher, "api/mcn/teacher/user-plan-items/status", items[1], 1))["data"]!["planStatus"]!.GetValue<int>());
        Assert.Equal(2, (await PutStatusAsync(_admin, "api/mcn/admin/user-plan-items/status", items[1], 2))["data"]!["planStatus"]!.GetValue<int>());

        // With plan A completed, only B is due tomorrow.
        Assert.Single((await (await teacher.GetAsync($"api/mcn/teacher/plan/user-today?UserId={studentId}&Date={DateTime.Today.AddDays(1):yyyy-MM-dd}")).ReadDataAsync())["items"]!.AsArray());
        var list = await (await teacher.GetAsync($"api/mcn/teacher/plan/user-list?UserId={studentId}&PlanAlbumId={albumId}")).ReadDataAsync();
        // The one completed plan is A.
        Assert.Equal(1, list["completedCount"]!.GetValue<int>());
        Assert.Equal("B1", (await (await teacher.GetAsync($"api/mcn/teacher/plan/item-info?UserPlanItemId={items[2]}")).ReadDataAsync())["name"]!.GetValue<string>());
        // Completing B1 through the older teacher route completes plan B.
        Assert.Equal(2, (await PutStatusAsync(teacher, "api/mcn/teacher/plan/item-status", items[2], 2))["data"]!["planStatus"]!.GetValue<int>());
    }
}
