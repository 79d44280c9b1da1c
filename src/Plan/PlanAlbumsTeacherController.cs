/*
 * Teacher-side paged list of exam projects. The class demands only an authenticated user, and the
 * call goes straight to the teacher service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 教师端考试项目API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/teacher/plan-albums")]
    [Authorize]
    public class PlanAlbumsTeacherController : MCNController
    {
        private readonly IPlanAlbumsTeacherAppService _planAlbumsTeacherService;

        public PlanAlbumsTeacherController(IPlanAlbumsTeacherAppService planAlbumsTeacherService)
        {
            _planAlbumsTeacherService = planAlbumsTeacherService;
        }

        /// <summary>
        /// 获取
        /// 分页考试项目
        /// </summary>
        [Route("page")]
        [HttpGet]
        public virtual async Task<PagedResultDto<PlanAlbumsPageResponseDto>> GetPageAsync(PlanAlbumsPageRequestDto input)
        {
            // Unlike the admin list, no named policy is attached, so any signed-in user passes
            // authorization here. The paging input and the result pass through unchanged.
            return await _planAlbumsTeacherService.GetPageAsync(input);
        }
    }
}
