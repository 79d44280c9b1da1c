using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Learners only need to be signed in to reach these endpoints.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/user/plans")]
[Authorize]
public class UserPlansController : MCNController
{
    private readonly IUserPlansAppService _userPlanAppService;

    public UserPlansController(IUserPlansAppService userPlanAppService)
    {
        _userPlanAppService = userPlanAppService;
    }

    /// <summary>
    /// The "today" route returns the result of the in-progress plan query. On GET, input is bound
    /// from the request, such as the query string.
    /// </summary>
    [HttpGet("today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(
        UserTodayPlanRequestDto input)
    {
        return await _userPlanAppService.GetUserInProgressPlanAsync(input);
    }
}
