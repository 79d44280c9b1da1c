/*
 * Grades a signed-in user's exam answers and reads back saved answer sheets. InsertAsync resolves
 * the plan item and its exam through UserPlanManager, scores each enabled question, stores the
 * graded items as JSON in a UserExamHistories row and marks the item Completed. SelectAsync finds
 * the caller's latest sheet, and both build the response through ToResponse, which turns the JSON
 * back into items.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Grades the signed-in student's exam answers and keeps them as answer sheets.
/// </summary>
public class UserExamHistoriesAppService : IUserExamHistoriesAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;
    private readonly ICurrentUser _currentUser;
    private readonly UserPlanManager _userPlanManager;

    public UserExamHistoriesAppService(MCNDbContext dbContext, ICurrentUser currentUser, UserPlanManager userPlanManager)
    {
        _dbContext = dbContext;
        _currentUser = currentUser;
        _userPlanManager = userPlanManager;
    }

    public async Task<ResponseData<ExamAnswerResponseDto>> SelectAsync(Guid id)
    {
        // Several sheets may exist for one item; the newest by CreationTime is returned.
        var history = await _dbContext.UserExamHistories.Where(x => x.UserPlanItemId == id && x.UserId == _currentUser.Id)
            .OrderByDescending(x => x.CreationTime).FirstOrDefaultAsync().ConfigureAwait(false);
        if (history == null)
        {
            return ResponseData<ExamAnswerResponseDto>.Fail(404, "No answer sheet was found.");
        }

        var exam = await _dbContext.Exams.FirstAsync(x => x.Id == history.ExamId).ConfigureAwait(false);
        // The total is summed from the exam's currently enabled questions, so it can differ from
        // the total at grading time if questions have changed since.
        var totalScore = await _dbContext.ExamQuestions.Where(x => x.ExamId == exam.Id && x.Status == Status.Enable)
            .SumAsync(x => x.Score).ConfigureAwait(false);
        return ResponseData<ExamAnswerResponseDto>.Success(ToResponse(history, exam, totalScore));
    }

    /// <summary>
    /// An answer is right when, trimmed, it equals the question's answer ignoring case; the sheet is
    /// saved and the item becomes Completed.
    /// </summary>
    public async Task<ResponseData<ExamAnswerResponseDto>> InsertAsync(ExamAnswerRequestDto input)
    {
        var (item, _, exam) = await _userPlanManager.FindItemAsync(input.UserPlanItemId, _currentUser.Id).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<ExamAnswerResponseDto>.Fail(404, "The plan item was not found.");
        }

        if (exam == null)
        {
            return ResponseData<ExamAnswerResponseDto>.Fail(400, "The plan item has no exam.");
        }

        // Only enabled questions are graded, in Sort order, which is also the order of the stored
        // items.
        var questions = await _dbContext.ExamQuestions.Where(x => x.ExamId == exam.Id && x.Status == Status.Enable)
            .OrderBy(x => x.Sort).ToListAsync().ConfigureAwait(false);
        var items = questions.Select(question =>
        {
            // The first answer with a matching QuestionId counts; a missing answer stays null and
            // scores 0, and answers for other question ids are ignored.
            var answer = input.Answers.FirstOrDefault(x => x.QuestionId == question.Id)?.Answer;
            // Only the submitted answer is trimmed and case is ignored, so ' b ' matches a stored
            // 'B'; the untrimmed submission is what goes into Answer.
            var isCorrect = string.Equals(answer?.Trim(), question.Answer, StringComparison.OrdinalIgnoreCase);
            return new ExamAnswerItemDto
            {
                QuestionId = question.Id, Answer = answer, CorrectAnswer = question.Answer, IsCorrect = isCorrect, Score = isCorrect ? question.Score : 0
            };
        }).ToList();

        var history = new UserExamHistories
        {
            Id = Guid.NewGuid(),
            UserId = item.UserId,
            UserPlanItemId = item.Id,
            ExamId = exam.Id,
            Answers = JsonSerializer.Serialize(items),
            Score = items.Sum(x => x.Score),
            CreationTime = DateTime.Now
        };
        _dbContext.UserExamHistories.Add(history);
        // The item becomes Completed whatever the score, so a failing sheet also completes it.
        await _userPlanManager.UpdateItemStatusAsync<UserPlanItemStatusUpdateResponseDto>(item.Id, UserPlanStatus.Completed).ConfigureAwait(false);

        // TotalScore sums every graded question: scores 5, 5 and 10 with the first two right give
        // Score 10 of TotalScore 20.
        return ResponseData<ExamAnswerResponseDto>.Success(ToResponse(history, exam, questions.Sum(x => x.Score)));
    }

    /// <summary>
    /// IsPassed is Score &gt;= PassScore, so a score equal to the pass mark passes; Items come from
    /// deserializing the stored JSON.
    /// </summary>
    private static ExamAnswerResponseDto ToResponse(UserExamHistories history, Exams exam, int totalScore)
    {
        return new ExamAnswerResponseDto
        {
            Id = history.Id,
            UserPlanItemId = history.UserPlanItemId,
            ExamId = exam.Id,
            Score = history.Score,
            TotalScore = totalScore,
            PassScore = exam.PassScore,
            IsPassed = history.Score >= exam.PassScore,
            Items = JsonSerializer.Deserialize<List<ExamAnswerItemDto>>(history.Answers),
            CreationTime = history.CreationTime
        };
    }
}
