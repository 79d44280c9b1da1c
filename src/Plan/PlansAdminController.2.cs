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
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Default)]
        public virtual async Task<ResponseData<PlansDto>> GetAsync(Guid id)
        {
            return await _plansAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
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
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.Plans.Create)]
        public virtual async Task<ResponseData<PlansCreateResponseDto>> InsertAsync(PlansCreateDto input)
        {
            return await _plansAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Update)]
        public virtual async Task<ResponseData<PlansUpdateResponseDto>> UpdateAsync(Guid id, PlansUpdateDto input)
        {
            return await _plansAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.Plans.Update)]
        public virtual async Task<ResponseData<PlansUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            return await _plansAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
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
