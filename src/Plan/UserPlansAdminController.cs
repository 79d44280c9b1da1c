/*
 * Lets administrators read a learner's in-progress plans and the details of one plan item. Both
 * GET routes pass their request object to IUserPlansAdminAppService and return its result
 * unchanged. The MCN.Admin.UserPlan policy is set on the class and again on each action.
 */
using System.Collections.Generic;
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize("MCN.Admin.UserPlan")]
[Route("api/mcn/admin/plans")]
public class UserPlansAdminController : MCNController
{
    private readonly IUserPlansAdminAppService _userPlanAdminService;

    public UserPlansAdminController(
        IUserPlansAdminAppService userPlanAdminService
    )
    {
        _userPlanAdminService = userPlanAdminService;
    }

    /// <summary>
    /// Requirements from all the Authorize attributes are combined, so a caller must be signed in
    /// and also satisfy MCN.Admin.UserPlan.
    /// </summary>
    [Authorize("MCN.Admin.UserPlan")]
    [Authorize]
    [HttpGet("user-today")]
    public async Task<List<UserTodayPlanResponseDto>> GetUserTodayPlanForAdminAsync(
        UserTodayPlanRequestDto input
    )
    {
        // The user-today route is answered by the service's in-progress plan query, which decides
        // which plans count.
        return await _userPlanAdminService.GetUserInProgressPlanAsync(input).ConfigureAwait(false);
    }

    [Authorize("MCN.Admin.UserPlan")]
    [Authorize]
    [HttpGet("item-info")]
    public async Task<UserPlanItemInfoTeacherResponseDto> GetUserPlanItemInfoForAdminAsync(
        UserPlanItemInfoTeacherRequestDto input
    )
    {
        return await _userPlanAdminService.GetUserPlanItemInfoAsync(input).ConfigureAwait(false);
    }
}
