/*
 * Declares teacher reads of a user's in-progress plans and one plan item's details, using teacher
 * DTOs.
 */
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlansTeacherAppService
{
    Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input);

    Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoTeacherRequestDto input);
}
