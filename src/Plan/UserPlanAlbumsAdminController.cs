/*
 * Admin endpoints for assigning exam projects to users and for viewing a project's per-grade plan,
 * forwarded to the user-plan-albums admin service.
 */
using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 用户练习册相关接口
    /// 全部用户考试项目API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/admin/user-plan-albums")]
    public class UserPlanAlbumsAdminController : MCNController
    {
        private readonly IUserPlanAlbumsAdminAppService _userPlanAlbumsAdminService;

        public UserPlanAlbumsAdminController(IUserPlanAlbumsAdminAppService userPlanAlbumsAdminService)
        {
            _userPlanAlbumsAdminService = userPlanAlbumsAdminService;
        }

        /// <summary>
        /// 创建找到上一次做题试题
        /// 给用户添加考试项目
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.UserPlanAlbums.Create)]
        public virtual async Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(UserPlanAlbumsCreateRequestDto input)
        {
            // Assignment needs MCN.Admin.UserPlanAlbums.Create on top of the class login check,
            // and returns the service's ResponseData.
            return await _userPlanAlbumsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 本次做题情况
        /// 从考试项目列表中点击查看年级考试项目
        /// </summary>
        /// <param name="id">考试项目ID</param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
        {
            // This read carries no named policy, so any signed-in user passes authorization. The
            // id is the exam project from the route, and input carries the remaining request
            // fields.
            return await _userPlanAlbumsAdminService.GetUserPlanAsync(id, input).ConfigureAwait(false);
        }
    }
}
