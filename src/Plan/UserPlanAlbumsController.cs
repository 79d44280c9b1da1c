/*
 * Mobile-side endpoints that list exam projects page by page and show the plans under one project.
 * Both need only login and forward to the user plan-albums service.
 */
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
/// 用户考试项目API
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
    /// 获取
    /// 用户考试项目 (手机端)
    /// </summary>
    [HttpGet]
    [Route("page")]
    public virtual async Task<ResponseData<PagedResultDto<UserPlanAlbumsPageResponseDto>>> GetPageAsync(
        UserPlanAlbumsPageRequestDto input)
    {
        // The literal page route takes precedence over {id}, so user-plan-albums/page lands
        // here.
        return await _userPlanAlbumsService.GetPageAsync(input);
    }

    /// <summary>
    /// The route id is bound as a Guid, so a value that does not parse fails binding before the
    /// service is called.
    /// 手机端查看某个考试项目下的计划
    /// </summary>
    /// <param name="id">考试项目ID</param>
    [HttpGet]
    [Route("{id}")]
    public async Task<ResponseData<PlanAlbumsDto>> GetUserPlanAsync(Guid id)
    {
        // The id is the exam project from the route. The service's ResponseData<PlanAlbumsDto> is returned
        // unchanged, with no extra checks in this controller.
        return await _userPlanAlbumsService.GetUserPlanAsync(id);
    }
}
