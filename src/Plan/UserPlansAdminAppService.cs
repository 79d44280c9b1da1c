/*
 * Maps the admin, teacher and older teacher plan endpoints onto the same UserPlanManager calls.
 * The student comes from the request rather than from the signed-in user. No item call here passes
 * a user id, so an item is found or updated by its id alone, whichever student owns it. One
 * instance is registered for five interfaces, and overloads differ only by DTO namespace.
 */
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// A student's plans and plan items as admins and teachers see and change them, including the older
/// teacher API.
/// </summary>
[ExposeServices(
    typeof(IUserPlansAdminAppService), typeof(IUserPlanItemsAdminAppService), typeof(IUserPlansTeacherAppService),
    typeof(IUserPlanItemsTeacherAppService), typeof(IUserPlanTeacherService))]
public class UserPlansAdminAppService : IUserPlansAdminAppService, IUserPlanItemsAdminAppService, IUserPlansTeacherAppService,
    IUserPlanItemsTeacherAppService, IUserPlanTeacherService, ITransientDependency
{
    private readonly UserPlanManager _userPlanManager;

    public UserPlansAdminAppService(UserPlanManager userPlanManager)
    {
        _userPlanManager = userPlanManager;
    }

    /// <summary>
    /// input.UserId picks the student, and a null Date means today. Overdue plans that are not
    /// completed are included.
    /// </summary>
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input)
    {
        return ResponseData<List<UserTodayPlanResponseDto>>.Success(
            await _userPlanManager.GetInProgressPlansAsync<UserTodayPlanResponseDto>(input.UserId, input.Date).ConfigureAwait(false));
    }

    /// <summary>
    /// Adds LastScore, the score of the newest answer sheet by CreationTime, or null when there is
    /// none. Unlike the student view, it carries no question list.
    /// </summary>
    public Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoTeacherRequestDto input)
    {
        return _userPlanManager.GetItemInfoAsync<UserPlanItemInfoTeacherResponseDto>(input.UserPlanItemId);
    }

    /// <summary>
    /// The plan rolls up after the change. For example, with items Completed and NotStarted,
    /// setting the second to Completed makes the plan Completed. Setting it to InProgress makes the
    /// plan InProgress, because at least one item has then started.
    /// </summary>
    public Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        return _userPlanManager.UpdateItemStatusAsync<UserPlanItemStatusUpdateResponseDto>(input.UserPlanItemId, input.Status);
    }

    /// <summary>
    /// The same query as the admin overload, returning teacher DTOs.
    /// </summary>
    public async Task<ResponseData<List<Teacher.Dtos.UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(Teacher.Dtos.UserTodayPlanRequestDto input)
    {
        return ResponseData<List<Teacher.Dtos.UserTodayPlanResponseDto>>.Success(
            await _userPlanManager.GetInProgressPlansAsync<Teacher.Dtos.UserTodayPlanResponseDto>(input.UserId, input.Date).ConfigureAwait(false));
    }

    public Task<ResponseData<Teacher.Dtos.UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoAsync(Teacher.Dtos.UserPlanItemInfoTeacherRequestDto input)
    {
        return _userPlanManager.GetItemInfoAsync<Teacher.Dtos.UserPlanItemInfoTeacherResponseDto>(input.UserPlanItemId);
    }

    public Task<ResponseData<Teacher.Dtos.UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(Teacher.Dtos.UserPlanItemStatusUpdateRequestDto input)
    {
        return _userPlanManager.UpdateItemStatusAsync<Teacher.Dtos.UserPlanItemStatusUpdateResponseDto>(input.UserPlanItemId, input.Status);
    }

    /// <summary>
    /// The older teacher response wraps the same in-progress list in Items.
    /// </summary>
    public async Task<ResponseData<Teacher.Dtos.UserTodayPlanTeacherResponseDto>> GetUserTodayPlanAsync(Teacher.Dtos.UserTodayPlanTeacherRequestDto input)
    {
        return ResponseData<Teacher.Dtos.UserTodayPlanTeacherResponseDto>.Success(new Teacher.Dtos.UserTodayPlanTeacherResponseDto
        {
            Items = await _userPlanManager.GetInProgressPlansAsync<Teacher.Dtos.UserTodayPlanResponseDto>(input.UserId, input.Date).ConfigureAwait(false)
        });
    }

    /// <summary>
    /// A null PlanAlbumId spans all albums, and CompletedCount counts the plans whose status is
    /// Completed.
    /// </summary>
    public async Task<ResponseData<Teacher.Dtos.UserPlanTeacherResponseDto>> GetUserPlanAsync(Teacher.Dtos.UserPlanTeacherRequestDto input)
    {
        return ResponseData<Teacher.Dtos.UserPlanTeacherResponseDto>.Success(
            await _userPlanManager.GetPlanListAsync<Teacher.Dtos.UserPlanTeacherResponseDto>(input.UserId, input.PlanAlbumId).ConfigureAwait(false));
    }

    /// <summary>
    /// The older teacher status update follows the same roll-up rule and works for any student's
    /// item.
    /// </summary>
    public Task<ResponseData<Teacher.Dtos.UserPlanItemStatusUpdateTeacherResponseDto>> UpdateUserPlanItemStatusAsync(Teacher.Dtos.UserPlanItemStatusUpdateTeacherRequestDto input)
    {
        return _userPlanManager.UpdateItemStatusAsync<Teacher.Dtos.UserPlanItemStatusUpdateTeacherResponseDto>(input.UserPlanItemId, input.Status);
    }
}
