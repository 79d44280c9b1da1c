/*
 * Exposes the administrator route that changes a plan item's status. The request body goes
 * unchanged to IUserPlanItemsAdminAppService, which does all the work, and this controller only
 * requires the caller to be signed in.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp;
using System.Net.Mime;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// This endpoint carries no permission attribute, so any authenticated caller reaches the admin
/// service.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/admin/user-plan-items")]
[Authorize]
public class UserPlanItemsAdminController : MCNController
{
    private readonly IUserPlanItemsAdminAppService _userPlanItemsAdminAppService;

    public UserPlanItemsAdminController(IUserPlanItemsAdminAppService userPlanItemsAdminAppService)
    {
        _userPlanItemsAdminAppService = userPlanItemsAdminAppService;
    }

    /// <summary>
    /// This shares its request and response DTO types with the app and teacher status endpoints,
    /// but it goes through the admin service.
    /// Handles PUT api/mcn/admin/user-plan-items/status and returns the service's ResponseData
    /// unchanged; exceptions from the service are not caught here.
    /// </summary>
    [HttpPut("status")]
    public async Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(
        UserPlanItemStatusUpdateRequestDto input)
    {
        return await _userPlanItemsAdminAppService.UpdateUserPlanItemStatusAsync(input);
    }
}
