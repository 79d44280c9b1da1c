/*
 * Declares the teacher route that changes the status of a user's plan item.
 */
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanItemsTeacherAppService
{
    Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input);
}
