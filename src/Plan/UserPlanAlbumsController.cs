/*
 * Mobile-side endpoints that list exam projects page by page and show the plans under one project.
 * Both need only login and forward to the user plan-albums service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using QuaviNia.XTime.MCN.Plan.Dtos.App;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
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
        /// 获取
        /// 用户考试项目 (手机端)
        /// </summary>
        [Route("page")]
        [HttpGet]
        public virtual async Task<PagedResultDto<UserPlanAlbumsPageResponseDto>> GetPageAsync(UserPlanAlbumsPageRequestDto input)
        {
            // The literal page route takes precedence over {id}, so user-plan-albums/page lands
            // here.
            return await _userPlanAlbumsService.GetPageAsync(input);
        }


        /// <summary>
        /// 手机端查看某个考试项目下的计划
        /// </summary>
        /// <param name="id">考试项目ID</param>
        [Route("{id}")]
        [HttpGet]
        public async Task<PlanAlbumsDto> GetUserPlanAsync(Guid id)
        {
            // The id is the exam project from the route. The service's PlanAlbumsDto is returned
            // unchanged, with no extra checks in this controller.
            return await _userPlanAlbumsService.GetUserPlanAsync(id);
        }
   
    }
}
