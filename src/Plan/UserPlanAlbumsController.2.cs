using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.Dtos.App;
using Volo.Abp;
using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Every action here needs only a signed-in caller. No permission policy is applied at this layer.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/app/user-plan-albums")]
[Authorize]
public class UserPlanAlbumsController : MCNController
{
    private readonly IUserPlanAlbumsAppService _userPlanAlbumsService;

    public UserPlanAlbumsController(IUserPlanAlbumsAppService userPlanAlbumsService)
    {
        _userPlanAlbumsService = userPlanAlbumsService;
    }

    /// <summary>
    /// Paged listing of the caller's plan albums. The paging and filter fields come from the
    /// request DTO.
    /// </summary>
    [HttpGet]
    [Route("page")]
    public virtual async Task<ResponseData<PagedResultDto<UserPlanAlbumsPageResponseDto>>> GetPageAsync(
        UserPlanAlbumsPageRequestDto input)
    {
        return await _userPlanAlbumsService.GetPageAsync(input);
    }


    /// <summary>
    /// The route id is bound as a Guid, so a value that does not parse fails binding before the
    /// service is called.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public async Task<ResponseData<PlanAlbumsDto>> GetUserPlanAsync(Guid id)
    {
        return await _userPlanAlbumsService.GetUserPlanAsync(id);
    }
}
