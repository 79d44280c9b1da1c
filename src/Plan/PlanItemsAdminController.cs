/*
 * Admin CRUD and status change for exam project contents, forwarded to the plan-items admin
 * service. Login is required for the whole class. Each action adds MCN.Admin.PlanItems for reads,
 * or its Create, Update or Delete variant for writes, and both the class and action checks must
 * pass.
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
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// Only authentication is required at class level; each action below names its own permission.
    /// 考试项目内容API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/admin/plan-items")]
    public class PlanItemsAdminController : MCNController
    {
        private readonly IPlanItemsAdminAppService _planItemsAdminService;

        public PlanItemsAdminController(IPlanItemsAdminAppService planItemsAdminService)
        {
            _planItemsAdminService = planItemsAdminService;
        }

        /// <summary>
        /// 按照 Id 读取一条原始数据
        /// 获取
        /// 考试项目内容
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Default)]
        public virtual async Task<ResponseData<PlanItemsDto>> GetAsync(Guid id)
        {
            // GET plan-items/page matches the literal page route first, so this {id} route only
            // sees other single segments, each bound as a Guid.
            return await _planItemsAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
        /// 获取
        /// 分页考试项目内容
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("page")]
        [Authorize(MCNPermissions.Admin.PlanItems.Default)]
        public virtual async Task<ResponseData<PagedResultDto<PlanItemsPageResponseDto>>> GetPageAsync(PlanItemsPageRequestDto input)
        {
            return await _planItemsAdminService.GetPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 创建一条数据
        /// 添加
        /// 考试项目内容
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.PlanItems.Create)]
        public virtual async Task<ResponseData<PlanItemsCreateResponseDto>> InsertAsync(PlanItemsCreateDto input)
        {
            // Returns the service's ResponseData wrapper of the create response DTO unchanged; the controller does no
            // validation of its own.
            return await _planItemsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// 修改
        /// 考试项目内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Update)]
        public virtual async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateAsync(Guid id, PlanItemsUpdateDto input)
        {
            // The full update and the status change share the Update policy but differ by route,
            // {id} versus status/{id}. Both return ResponseData<PlanItemsUpdateResponseDto>.
            return await _planItemsAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// 修改
        /// 考试项目内容状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Update)]
        public virtual async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            // status is absent from the route template, so it is bound from the query string. For
            // example, PUT status/{id}?status=1 passes the enum member whose value is 1.
            return await _planItemsAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
        /// 删除
        /// 考试项目内容
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Delete)]
        public virtual async Task<ResponseData<PlanItemsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            // Returns the service's ResponseData wrapper of the delete response DTO as the body.
            return await _planItemsAdminService.DeleteAsync(id).ConfigureAwait(false);
        }
    }
}
