/*
 * Declares admin reads of a user's in-progress plans and of one user plan item's details.
 */
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlansAdminAppService
{
    Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input);

    Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoTeacherRequestDto input);
}
