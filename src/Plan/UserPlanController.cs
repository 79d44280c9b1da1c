/*
 * Exposes the signed-in user's plan operations over HTTP under api/mcn/user/plan, with three GET
 * reads and one PUT status change. Each action forwards its bound input to the injected plan
 * application service and returns that service's ResponseData result unchanged, so any filtering,
 * validation or error shaping happens in the service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Class and method routes combine, so the today action answers GET api/mcn/user/plan/today. The
/// class-level policy applies to every action and stacks with method-level ones, so a caller must
/// satisfy all of them.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize("MCN.UserPlan")]
[Route("api/mcn/user/plan")]
public class UserPlanController: MCNController
{
    private readonly IUserPlanAppService _userPlanAppService;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="userPlanAppService"></param>
    public UserPlanController(IUserPlanAppService userPlanAppService)
    {
        _userPlanAppService = userPlanAppService;
    }

    /// <summary>
    /// 获取用户今日进行中的计划
    /// </summary>
    /// <param name="input"></param>
    [Authorize("MCN.UserPlan")]
    [HttpGet("today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserInProgressPlanAsync(UserTodayPlanRequestDto input)
    {
        // The method-level policy repeats the class one, so removing either one alone leaves
        // access unchanged.
        return await _userPlanAppService.GetUserInProgressPlanAsync(input).ConfigureAwait(false);
    }
    
    /// <summary>
    /// 获取用户计划列表（个人中心）
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("MCN.UserPlan")]
    [HttpGet("list")]
    public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(UserPlanRequestDto input)
    {
        return await _userPlanAppService.GetUserPlanAsync(input).ConfigureAwait(false);
    }
    
    /// <summary>
    /// 获取用户计划节点的详细信息
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("MCN.UserPlan")]
    [HttpGet("item/info")]
    public async Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(UserPlanItemInfoRequestDto input)
    {
        return await _userPlanAppService.GetUserPlanItemInfoAsync(input).ConfigureAwait(false);
    }

    /// <summary>
    /// 修改用户计划的节点的状态
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("MCN.UserPlan.Update")]
    [HttpPut("item/status")]
    public async Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        // This action needs both the class policy and MCN.UserPlan.Update, because every Authorize
        // attribute on the path must pass.
        return await _userPlanAppService.UpdateUserPlanItemStatusAsync(input).ConfigureAwait(false);
    }
}
