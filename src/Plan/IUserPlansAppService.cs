using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlansAppService
{
    /// <summary>
    /// The caller's plans due on or before the date that are not completed.
    /// </summary>
    Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input);
}
