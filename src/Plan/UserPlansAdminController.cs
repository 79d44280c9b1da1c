/*
 * Lets administrators read a learner's in-progress plans and the details of one plan item. Both
 * GET routes pass their request object to IUserPlansAdminAppService and return its result
 * unchanged. The MCN.Admin.UserPlan policy is set on the class and again on each action.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp;
using System.Net.Mime;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The class-level policy applies to every action, in addition to any action-level attributes.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/admin/plans")]
[Authorize("MCN.Admin.UserPlan")]
public class UserPlansAdminController : MCNController
{
    private readonly IUserPlansAdminAppService _userPlansAdminService;

    public UserPlansAdminController(IUserPlansAdminAppService userPlansAdminService)
    {
        _userPlansAdminService = userPlansAdminService;
    }

    /// <summary>
    /// All stacked Authorize attributes must pass: the class policy, this policy, and
    /// authentication.
    /// Requirements from all the Authorize attributes are combined, so a caller must be signed in
    /// and also satisfy MCN.Admin.UserPlan.
    /// </summary>
    [Authorize("MCN.Admin.UserPlan")]
    [Authorize]
    [HttpGet("user-today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserTodayPlanForAdminAsync(
        UserTodayPlanRequestDto input)
    {
        // The "user-today" route maps to the service's in-progress plan method.
        // The user-today route is answered by the service's in-progress plan query, which decides
        // which plans count.
        return await _userPlansAdminService.GetUserInProgressPlanAsync(input);
    }

    /// <summary>
    /// This reuses the teacher request and response DTO types for the admin view of an item.
    /// </summary>
    [Authorize("MCN.Admin.UserPlan")]
    [Authorize]
    [HttpGet("item-info")]
    public async Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoForAdminAsync(
        UserPlanItemInfoTeacherRequestDto input)
    {
        return await _userPlansAdminService.GetUserPlanItemInfoAsync(input);
    }
}
