/*
 * Admin CRUD and status change for exam project contents, forwarded to the plan-items admin
 * service. Login is required for the whole class. Each action adds MCN.Admin.PlanItems for reads,
 * or its Create, Update or Delete variant for writes, and both the class and action checks must
 * pass.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 考试项目内容API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/admin/plan-items")]
    [Authorize]
    public class PlanItemsAdminController : MCNController
    {
        private readonly IPlanItemsAdminAppService _planItemsAdminService;

        public PlanItemsAdminController(IPlanItemsAdminAppService planItemsAdminService)
        {
            _planItemsAdminService = planItemsAdminService;
        }

        /// <summary>
        /// 获取
        /// 考试项目内容
        /// </summary>
        /// <param name="id">标识</param>
        [Route("{id}")]
        [HttpGet]
        [Authorize("MCN.Admin.PlanItems")]
        public virtual async Task<PlanItemsDto> GetAsync(Guid id)
        {
            // GET plan-items/page matches the literal page route first, so this {id} route only
            // sees other single segments, each bound as a Guid.
            return await _planItemsAdminService.GetAsync(id);
        }

        /// <summary>
        /// 获取
        /// 分页考试项目内容
        /// </summary>
        [Route("page")]
        [HttpGet]
        [Authorize("MCN.Admin.PlanItems")]
        public virtual async Task<PagedResultDto<PlanItemsPageResponseDto>> GetPageAsync(PlanItemsPageRequestDto input)
        {
            return await _planItemsAdminService.GetPageAsync(input);
        }

        /// <summary>
        /// 添加
        /// 考试项目内容
        /// </summary>
        [HttpPost]
        [Authorize("MCN.Admin.PlanItems.Create")]
        public virtual async Task<PlanItemsCreateResponseDto> InsertAsync(PlanItemsCreateDto input)
        {
            // Returns the service's create response DTO unchanged; the controller does no
            // validation of its own.
            return await _planItemsAdminService.InsertAsync(input);
        }

        /// <summary>
        /// 修改 
        /// 考试项目内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        [Route("{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.PlanItems.Update")]
        public virtual async Task<PlanItemsUpdateResponseDto> UpdateAsync(Guid id, PlanItemsUpdateDto input)
        {
            // The full update and the status change share the Update policy but differ by route,
            // {id} versus status/{id}. Both return PlanItemsUpdateResponseDto.
            return await _planItemsAdminService.UpdateAsync(id, input);
        }

        /// <summary>
        /// 修改
        /// 考试项目内容状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        [Route("status/{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.PlanItems.Update")]
        public virtual async Task<PlanItemsUpdateResponseDto> UpdateStatusAsync(Guid id, Status status)
        {
            // status is absent from the route template, so it is bound from the query string. For
            // example, PUT status/{id}?status=1 passes the enum member whose value is 1.
            return await _planItemsAdminService.UpdateStatusAsync(id, status);
        }

        /// <summary>
        /// 删除 
        /// 考试项目内容
        /// </summary>
        /// <param name="id"></param>
        [Route("{id}")]
        [HttpDelete]
        [Authorize("MCN.Admin.PlanItems.Delete")]
        public virtual async Task DeleteAsync(Guid id)
        {
            // Returns no body; the outcome is shown by the status code alone.
            await _planItemsAdminService.DeleteAsync(id);
        }
    }
}
