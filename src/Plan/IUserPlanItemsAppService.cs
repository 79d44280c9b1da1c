using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanItemsAppService
{
    /// <summary>
    /// The caller's plan item id with its exam's questions, without their answers.
    /// </summary>
    Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(Guid id);

    Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input);
}
