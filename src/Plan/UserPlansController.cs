/*
 * Serves the learner route GET api/mcn/user/plans/today by passing the request object to
 * IUserPlansAppService and returning the ResponseData with the list it builds; sign-in is the only
 * check here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp;
using System;
using System.Net.Mime;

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
    private readonly IUserPlansAppService _userPlansAppService;

    public UserPlansController(IUserPlansAppService userPlansAppService)
    {
        _userPlansAppService = userPlansAppService;
    }

    /// <summary>
    /// The "today" route returns the result of the in-progress plan query. On GET, input is bound
    /// from the request, such as the query string.
    /// The route is named today, but it calls the in-progress query, so that service decides which
    /// plans are returned, and an empty list comes back as is.
    /// </summary>
    [HttpGet("today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(
        UserTodayPlanRequestDto input)
    {
        return await _userPlansAppService.GetUserInProgressPlanAsync(input);
    }
}
