/*
 * Serves the signed-in student's plans and plan items. It always passes ICurrentUser.Id to
 * UserPlanManager, so a student reaches only their own rows. One class is registered for three
 * service interfaces. Plan lists come from the manager's queries, and the item detail adds the
 * exam's enabled questions in Sort order. Status changes go through the manager, which rolls the
 * item status up to its plan.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The signed-in student's plans and plan items.
/// </summary>
[ExposeServices(typeof(IUserPlanAppService), typeof(IUserPlansAppService), typeof(IUserPlanItemsAppService))]
public class UserPlanAppService : IUserPlanAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;
    private readonly ICurrentUser _currentUser;
    private readonly UserPlanManager _userPlanManager;

    public UserPlanAppService(MCNDbContext dbContext, ICurrentUser currentUser, UserPlanManager userPlanManager)
    {
        _dbContext = dbContext;
        _currentUser = currentUser;
        _userPlanManager = userPlanManager;
    }

    /// <summary>
    /// A null Date means today. Overdue plans that are not completed are included: a plan due three
    /// days ago that is still InProgress is listed.
    /// </summary>
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input)
    {
        return ResponseData<List<UserTodayPlanResponseDto>>.Success(
            await _userPlanManager.GetInProgressPlansAsync<UserTodayPlanResponseDto>(_currentUser.Id, input.Date).ConfigureAwait(false));
    }

    /// <summary>
    /// A null PlanAlbumId lists the plans of every album the student holds.
    /// </summary>
    public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(UserPlanRequestDto input)
    {
        return ResponseData<UserPlanResponseDto>.Success(
            await _userPlanManager.GetPlanListAsync<UserPlanResponseDto>(_currentUser.Id, input.PlanAlbumId).ConfigureAwait(false));
    }

    public Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoRequestDto input)
    {
        // This overload unwraps the request so that callers holding only an item id can share the
        // same path.
        return GetUserPlanItemInfoAsync(input.UserPlanItemId);
    }

    /// <summary>
    /// The caller's plan item with the enabled questions of its exam, without their answers.
    /// </summary>
    public async Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(Guid id)
    {
        // The user id is passed, so another student's item comes back null and gets the same 404
        // as a missing item.
        var (item, planItem, exam) = await _userPlanManager.FindItemAsync(id, _currentUser.Id).ConfigureAwait(false);
        // exam is null when the plan item has no exam, and examId then stays null.
        var examId = exam?.Id;
        if (item == null)
        {
            return ResponseData<UserPlanItemInfoResponseDto>.Fail(404, "The plan item was not found.");
        }

        return ResponseData<UserPlanItemInfoResponseDto>.Success(new UserPlanItemInfoResponseDto
        {
            UserPlanItemId = item.Id,
            PlanItemId = planItem.Id,
            Name = planItem.Name,
            Content = planItem.Content,
            Status = item.Status,
            CompletionTime = item.CompletionTime,
            ExamId = examId,
            Questions = await _dbContext.ExamQuestions.Where(x => x.ExamId == examId && x.Status == Status.Enable)
                .OrderBy(x => x.Sort)
                .Select(x => new UserPlanItemQuestionDto { Id = x.Id, Title = x.Title, Options = x.Options, Score = x.Score })
                .ToListAsync().ConfigureAwait(false)
        });
    }

    /// <summary>
    /// Only the caller's own item can change. Completed stamps CompletionTime, and the plan's
    /// status is recomputed from all its items.
    /// </summary>
    public Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        return _userPlanManager.UpdateItemStatusAsync<UserPlanItemStatusUpdateResponseDto>(input.UserPlanItemId, input.Status, _currentUser.Id);
    }
}
