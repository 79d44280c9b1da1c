/*
 * Serves the learner route GET api/mcn/user/plans/today by passing the request object to
 * IUserPlansAppService and returning the list it builds; sign-in is the only check here.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize]
[Route("api/mcn/user/plans")]
public class UserPlansController : MCNController
{
    private readonly IUserPlansAppService _userPlanAppService;

    public UserPlansController(
        IUserPlansAppService userPlanAppService
    )
    {
        _userPlanAppService = userPlanAppService;
    }

    /// <summary>
    /// The route is named today, but it calls the in-progress query, so that service decides which
    /// plans are returned, and an empty list comes back as is.
    /// </summary>
    [HttpGet("today")]
    public async Task<List<UserTodayPlanResponseDto>> GetUserInProgressPlanAsync(
        UserTodayPlanRequestDto input
    )
    {
        return await _userPlanAppService.GetUserInProgressPlanAsync(input).ConfigureAwait(false);
    }
}
