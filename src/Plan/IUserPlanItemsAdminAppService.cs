/*
 * Declares the admin route that changes the status of a user's plan item.
 */
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanItemsAdminAppService
{
    Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input);
}
