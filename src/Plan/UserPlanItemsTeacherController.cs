/*
 * Gives teachers a route to change a plan item's status, passing the request body unchanged to
 * IUserPlanItemsTeacherAppService. At this layer the class only requires sign-in and names no
 * permission policy.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp;
using System.Net.Mime;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The class-level [Authorize] only requires sign-in. No teacher permission is declared on this
/// status endpoint.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/teacher/user-plan-items")]
[Authorize]
public class UserPlanItemsTeacherController : MCNController
{
    private readonly IUserPlanItemsTeacherAppService _userPlanItemsTeacherAppService;

    public UserPlanItemsTeacherController(IUserPlanItemsTeacherAppService userPlanItemsTeacherAppService)
    {
        _userPlanItemsTeacherAppService = userPlanItemsTeacherAppService;
    }

    /// <summary>
    /// This uses the same DTO types as the app and admin status endpoints, routed to the teacher
    /// service.
    /// Handles PUT api/mcn/teacher/user-plan-items/status and returns the service's ResponseData
    /// unchanged; service exceptions are not caught here.
    /// </summary>
    [HttpPut("status")]
    public async Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(
        UserPlanItemStatusUpdateRequestDto input)
    {
        return await _userPlanItemsTeacherAppService.UpdateUserPlanItemStatusAsync(input);
    }
}
