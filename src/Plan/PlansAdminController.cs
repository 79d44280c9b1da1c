/*
 * Admin endpoints for plans: read one, page, create, update, change status and delete, each handed
 * to the plans admin service. The class only requires login. Every action adds a policy on top:
 * MCN.Admin.Plans to read, or its Create, Update or Delete form to write.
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
    /// 计划API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/admin/plans")]
    public class PlansAdminController : MCNController
    {
        private readonly IPlansAdminAppService _plansAdminService;

        public PlansAdminController(IPlansAdminAppService plansAdminService)
        {
            _plansAdminService = plansAdminService;
        }

        /// <summary>
        /// 按照 Id 读取一条原始数据
        /// 获取
        /// 计划
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Default)]
        public virtual async Task<ResponseData<PlansDto>> GetAsync(Guid id)
        {
            // Because routing prefers literal segments, plans/page is served by GetPageAsync and
            // never parsed here as a Guid id.
            return await _plansAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
        /// 获取
        /// 分页计划
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("page")]
        [Authorize(MCNPermissions.Admin.Plans.Default)]
        public virtual async Task<ResponseData<PagedResultDto<PlansPageResponseDto>>> GetPageAsync(PlansPageRequestDto input)
        {
            return await _plansAdminService.GetPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 创建一条数据
        /// 添加
        /// 计划
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.Plans.Create)]
        public virtual async Task<ResponseData<PlansCreateResponseDto>> InsertAsync(PlansCreateDto input)
        {
            // The service's ResponseData with the response DTO for the created plan is returned as is.
            return await _plansAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// 修改 
        /// 计划
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Update)]
        public virtual async Task<ResponseData<PlansUpdateResponseDto>> UpdateAsync(Guid id, PlansUpdateDto input)
        {
            // Shares the Update policy with the status change; the routes {id} and status/{id}
            // tell them apart.
            return await _plansAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// 修改
        /// 计划状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Update)]
        public virtual async Task<ResponseData<PlansUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            // Since status is missing from the route template, its value is read from the query
            // string, by enum name or number.
            return await _plansAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
        /// 删除 
        /// 计划
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Delete)]
        public virtual async Task<ResponseData<PlansDeleteResponseDto>> DeleteAsync(Guid id)
        {
            return await _plansAdminService.DeleteAsync(id).ConfigureAwait(false);
        }
    }
}
