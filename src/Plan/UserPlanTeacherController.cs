/*
 * Gives teacher-side callers a parallel set of plan endpoints under api/mcn/teacher/plan: view a
 * user's current plan, plan list and plan item details, and change an item's status. Every action
 * hands its bound input to the injected teacher plan service and returns its ResponseData
 * unchanged. The ForTeacher suffix on action names is dropped on the service calls, which keep the
 * plain names.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// Routes use hyphenated templates, so the detail action answers GET
    /// api/mcn/teacher/plan/item-info, unlike item/info on the user controller. The class policy
    /// applies to every action here in addition to any method policy.
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Authorize("MCN.Teacher.UserPlan")]
    [Route("api/mcn/teacher/plan")]
    public class UserPlanTeacherController : MCNController
    {
        /// <summary>
        /// Set once through the constructor and shared by all four actions.
        /// </summary>
        private readonly IUserPlanTeacherService _userPlanTeacherService;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userPlanTeacherService"></param>
        public UserPlanTeacherController(IUserPlanTeacherService userPlanTeacherService)
        {
            _userPlanTeacherService = userPlanTeacherService;
        }

        /// <summary>
        /// 获取用户进行中的计划
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Authorize("MCN.Teacher.UserPlan")]
        [HttpGet("user-today")]
        public async Task<ResponseData<UserTodayPlanTeacherResponseDto>> GetUserTodayPlanForTeacherAsync(UserTodayPlanTeacherRequestDto input)
        {
            return await _userPlanTeacherService.GetUserTodayPlanAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取用户计划列表（个人中心）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Authorize("MCN.Teacher.UserPlan")]
        [HttpGet("user-list")]
        public async Task<ResponseData<UserPlanTeacherResponseDto>> GetUserPlanForTeacherAsync(UserPlanTeacherRequestDto input)
        {
            return await _userPlanTeacherService.GetUserPlanAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取用户计划节点的详情信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Authorize("MCN.Teacher.UserPlan")]
        [HttpGet("item-info")]
        public async Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoForTeacherAsync(UserPlanItemInfoTeacherRequestDto input)
        {
            return await _userPlanTeacherService.GetUserPlanItemInfoAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改用户计划的节点的状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Authorize("MCN.Teacher.UserPlan.Update")]
        [HttpPut("item-status")]
        public async Task<ResponseData<UserPlanItemStatusUpdateTeacherResponseDto>> UpdateUserPlanItemStatusForTeacherAsync(UserPlanItemStatusUpdateTeacherRequestDto input)
        {
            // Status changes need MCN.Teacher.UserPlan.Update on top of MCN.Teacher.UserPlan,
            // since stacked Authorize attributes must all pass. The reads need only the latter.
            return await _userPlanTeacherService.UpdateUserPlanItemStatusAsync(input).ConfigureAwait(false);
        }

    }
}
