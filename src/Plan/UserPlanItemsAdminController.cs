/*
 * Exposes the administrator route that changes a plan item's status. The request body goes
 * unchanged to IUserPlanItemsAdminAppService, which does all the work, and this controller only
 * requires the caller to be signed in.
 */
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize]
[Route("api/mcn/admin/user-plan-items")]
public class UserPlanItemsAdminController : MCNController
{
    private readonly IUserPlanItemsAdminAppService _userPlanItemsAdminAppService;

    public UserPlanItemsAdminController(
        IUserPlanItemsAdminAppService userPlanItemsAdminAppService
    )
    {
        _userPlanItemsAdminAppService = userPlanItemsAdminAppService;
    }

    /// <summary>
    /// Handles PUT api/mcn/admin/user-plan-items/status and returns no body, so success shows only
    /// as the status code; exceptions from the service are not caught here.
    /// </summary>
    [HttpPut("status")]
    public async Task UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        await _userPlanItemsAdminAppService.UpdateUserPlanItemStatusAsync(input)
            .ConfigureAwait(false);
    }
}
