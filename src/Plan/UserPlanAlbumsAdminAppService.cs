/*
 * Routes the admin and teacher album endpoints to UserPlanManager. Both InsertAsync methods give
 * the listed students copies of the album's enabled plans. Both GetUserPlanAsync methods list one
 * student's plans in an album with a completed count. The teacher members are explicit interface
 * implementations, so the same method names can take and return the teacher DTO types.
 */
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Assigns albums to students and shows a student's plans under an album, for admins and teachers.
/// </summary>
[ExposeServices(typeof(IUserPlanAlbumsAdminAppService), typeof(IUserPlanAlbumsTeacherAppService))]
public class UserPlanAlbumsAdminAppService : IUserPlanAlbumsAdminAppService, IUserPlanAlbumsTeacherAppService, ITransientDependency
{
    private readonly UserPlanManager _userPlanManager;

    public UserPlanAlbumsAdminAppService(UserPlanManager userPlanManager)
    {
        _userPlanManager = userPlanManager;
    }

    /// <summary>
    /// The result's Ids hold only the new assignments. Ids of non-students, and of students who
    /// already hold the album, are dropped without an error. An unknown album gives 404.
    /// </summary>
    public Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(UserPlanAlbumsCreateRequestDto input)
    {
        return _userPlanManager.AssignAsync<UserPlanAlbumsCreateResponseDto>(input);
    }

    /// <summary>
    /// id is the album and goes in as the album filter, while input.UserId picks the student.
    /// </summary>
    public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
    {
        return ResponseData<UserPlanResponseDto>.Success(
            await _userPlanManager.GetPlanListAsync<UserPlanResponseDto>(input.UserId, id).ConfigureAwait(false));
    }

    Task<ResponseData<Dtos.Teacher.UserPlanAlbumsCreateResponseDto>> IUserPlanAlbumsTeacherAppService.InsertAsync(Dtos.Teacher.UserPlanAlbumsCreateRequestDto input)
    {
        return _userPlanManager.AssignAsync<Dtos.Teacher.UserPlanAlbumsCreateResponseDto>(input);
    }

    async Task<ResponseData<Teacher.Dtos.UserPlanResponseDto>> IUserPlanAlbumsTeacherAppService.GetUserPlanAsync(Guid id, Teacher.Dtos.UserPlanRequestDto input)
    {
        return ResponseData<Teacher.Dtos.UserPlanResponseDto>.Success(
            await _userPlanManager.GetPlanListAsync<Teacher.Dtos.UserPlanResponseDto>(input.UserId, id).ConfigureAwait(false));
    }
}
