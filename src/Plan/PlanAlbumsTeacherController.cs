/*
 * Teacher-side paged list of exam projects. The class demands only an authenticated user, and the
 * call goes straight to the teacher service.
 */
using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 教师端-试卷试题相关接口
    /// 教师端考试项目API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/teacher/plan-albums")]
    public class PlanAlbumsTeacherController : MCNController
    {
        private readonly IPlanAlbumsTeacherAppService _planAlbumsTeacherService;

        public PlanAlbumsTeacherController(IPlanAlbumsTeacherAppService planAlbumsTeacherService)
        {
            _planAlbumsTeacherService = planAlbumsTeacherService;
        }

        /// <summary>
        /// 分页查询业务数据
        /// 获取
        /// 分页考试项目
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("page")]
        public virtual async Task<ResponseData<PagedResultDto<PlanAlbumsPageResponseDto>>> GetPageAsync(PlanAlbumsPageRequestDto input)
        {
            // Unlike the admin list, no named policy is attached, so any signed-in user passes
            // authorization here. The paging input and the service's ResponseData-wrapped result pass through unchanged.
            return await _planAlbumsTeacherService.GetPageAsync(input).ConfigureAwait(false);
        }
    }
}
