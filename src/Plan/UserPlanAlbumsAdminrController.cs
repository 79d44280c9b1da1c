/*
 * Admin endpoints for assigning exam projects to users and for viewing a project's per-grade plan,
 * forwarded to the user-plan-albums admin service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 全部用户考试项目API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/admin/user-plan-albums")]
    [Authorize]
    public class UserPlanAlbumsAdminrController : MCNController
    {
        private readonly IUserPlanAlbumsAdminAppService _userPlanAlbumsAdminService;

        public UserPlanAlbumsAdminrController(IUserPlanAlbumsAdminAppService userPlanAlbumsAdminService)
        {
            _userPlanAlbumsAdminService = userPlanAlbumsAdminService;
        }

        /// <summary>
        /// 给用户添加考试项目
        /// </summary>
        [HttpPost]
        [Authorize("MCN.Admin.UserPlanAlbums.Create")]
        public virtual async Task InsertAsync(UserPlanAlbumsCreateRequestDto input)
        {
            // Assignment needs MCN.Admin.UserPlanAlbums.Create on top of the class login check,
            // and returns nothing.
            await _userPlanAlbumsAdminService.InsertAsync(input);
        }


        /// <summary>
        /// 从考试项目列表中点击查看年级考试项目
        /// </summary>
        /// <param name="id">考试项目ID</param>
        /// <param name="input"></param>
        [Route("{id}")]
        [HttpGet]
        public async Task<UserPlanResponseDto> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
        {
            // This read carries no named policy, so any signed-in user passes authorization. The
            // id is the exam project from the route, and input carries the remaining request
            // fields.
            return await _userPlanAlbumsAdminService.GetUserPlanAsync(id, input);
        }
    }
}
