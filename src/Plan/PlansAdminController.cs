/*
 * Admin endpoints for plans: read one, page, create, update, change status and delete, each handed
 * to the plans admin service. The class only requires login. Every action adds a policy on top:
 * MCN.Admin.Plans to read, or its Create, Update or Delete form to write.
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
    /// 计划API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/admin/plans")]
    [Authorize]
    public class PlansAdminController : MCNController
    {
        private readonly IPlansAdminAppService _plansAdminService;

        public PlansAdminController(IPlansAdminAppService plansAdminService)
        {
            _plansAdminService = plansAdminService;
        }

        /// <summary>
        /// 获取
        /// 计划
        /// </summary>
        /// <param name="id">标识</param>
        [Route("{id}")]
        [Authorize("MCN.Admin.Plans")]
        [HttpGet]
        public virtual async Task<PlansDto> GetAsync(Guid id)
        {
            // Because routing prefers literal segments, plans/page is served by GetPageAsync and
            // never parsed here as a Guid id.
            return await _plansAdminService.GetAsync(id);
        }

        /// <summary>
        /// 获取
        /// 分页计划
        /// </summary>
        [Route("page")]
        [HttpGet]
        [Authorize("MCN.Admin.Plans")]
        public virtual async Task<PagedResultDto<PlansPageResponseDto>> GetPageAsync(PlansPageRequestDto input)
        {
            return await _plansAdminService.GetPageAsync(input);
        }

        /// <summary>
        /// 添加
        /// 计划
        /// </summary>
        [HttpPost]
        [Authorize("MCN.Admin.Plans.Create")]
        public virtual async Task<PlansCreateResponseDto> InsertAsync(PlansCreateDto input)
        {
            // The service's response DTO for the created plan is returned as is.
            return await _plansAdminService.InsertAsync(input);
        }

        /// <summary>
        /// 修改 
        /// 计划
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        [Route("{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.Plans.Update")]
        public virtual async Task<PlansUpdateResponseDto> UpdateAsync(Guid id, PlansUpdateDto input)
        {
            // Shares the Update policy with the status change; the routes {id} and status/{id}
            // tell them apart.
            return await _plansAdminService.UpdateAsync(id, input);
        }

        /// <summary>
        /// 修改
        /// 计划状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        [Route("status/{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.Plans.Update")]
        public virtual async Task<PlansUpdateResponseDto> UpdateStatusAsync(Guid id, Status status)
        {
            // Since status is missing from the route template, its value is read from the query
            // string, by enum name or number.
            return await _plansAdminService.UpdateStatusAsync(id, status);
        }

        /// <summary>
        /// 删除 
        /// 计划
        /// </summary>
        /// <param name="id"></param>
        [Route("{id}")]
        [HttpDelete]
        [Authorize("MCN.Admin.Plans.Delete")]
        public virtual async Task DeleteAsync(Guid id)
        {
            // Nothing is returned, so callers learn of success only from the status code.
            await _plansAdminService.DeleteAsync(id);
        }
    }
}
