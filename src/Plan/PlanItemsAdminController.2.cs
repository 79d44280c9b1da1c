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
    /// Only authentication is required at class level; each action below names its own permission.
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
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Default)]
        public virtual async Task<ResponseData<PlanItemsDto>> GetAsync(Guid id)
        {
            return await _planItemsAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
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
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.PlanItems.Create)]
        public virtual async Task<ResponseData<PlanItemsCreateResponseDto>> InsertAsync(PlanItemsCreateDto input)
        {
            return await _planItemsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Update)]
        public virtual async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateAsync(Guid id, PlanItemsUpdateDto input)
        {
            return await _planItemsAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Update)]
        public virtual async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            return await _planItemsAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanItems.Delete)]
        public virtual async Task<ResponseData<PlanItemsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            return await _planItemsAdminService.DeleteAsync(id).ConfigureAwait(false);
        }
    }
}
