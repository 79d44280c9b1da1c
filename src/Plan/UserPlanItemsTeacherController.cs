/*
 * Gives teachers a route to change a plan item's status, passing the request body unchanged to
 * IUserPlanItemsTeacherAppService. At this layer the class only requires sign-in and names no
 * permission policy.
 */
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize]
[Route("api/mcn/teacher/user-plan-items")]
public class UserPlanItemsTeacherController : MCNController
{
    private readonly IUserPlanItemsTeacherAppService _userPlanItemsTeacherAppService;

    public UserPlanItemsTeacherController(
        IUserPlanItemsTeacherAppService userPlanItemsTeacherAppService
    )
    {
        _userPlanItemsTeacherAppService = userPlanItemsTeacherAppService;
    }

    /// <summary>
    /// Handles PUT api/mcn/teacher/user-plan-items/status and returns nothing, so the caller sees
    /// only the status code; service exceptions are not caught here.
    /// </summary>
    [HttpPut("status")]
    public async Task UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        await _userPlanItemsTeacherAppService.UpdateUserPlanItemStatusAsync(input)
            .ConfigureAwait(false);
    }
}
