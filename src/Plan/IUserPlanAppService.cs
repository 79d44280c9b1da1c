using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The older student plan service: the app plan and plan item services, plus the plan list.
/// </summary>
public interface IUserPlanAppService : IUserPlansAppService, IUserPlanItemsAppService
{
    Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(UserPlanRequestDto input);

    Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoRequestDto input);
}
