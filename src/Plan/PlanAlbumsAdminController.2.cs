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
    /// 试卷试题相关接口
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/admin/plan-albums")]
    public class PlanAlbumsAdminController : MCNController
    {
        private readonly IPlanAlbumsAdminAppService _planAlbumsAdminService;

        public PlanAlbumsAdminController(IPlanAlbumsAdminAppService planAlbumsAdminService)
        {
            _planAlbumsAdminService = planAlbumsAdminService;
        }

        /// <summary>
        /// 按照 Id 读取一条原始数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Default)]
        public virtual async Task<ResponseData<PlanAlbumsDto>> GetAsync(Guid id)
        {
            return await _planAlbumsAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("page")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Default)]
        public virtual async Task<ResponseData<PagedResultDto<PlanAlbumsPageResponseDto>>> GetPageAsync(PlanAlbumsPageRequestDto input)
        {
            return await _planAlbumsAdminService.GetPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 创建一条数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Create)]
        public virtual async Task<ResponseData<PlanAlbumsCreateResponseDto>> InsertAsync(PlanAlbumsCreateDto input)
        {
            return await _planAlbumsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Update)]
        public virtual async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateAsync(Guid id, PlanAlbumsUpdateDto input)
        {
            return await _planAlbumsAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Update)]
        public virtual async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            return await _planAlbumsAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Delete)]
        public virtual async Task<ResponseData<PlanAlbumsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            return await _planAlbumsAdminService.DeleteAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 复制练习册
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet, Route("copy/{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Create)]
        public virtual async Task CopyAsync(Guid id)
        {
            await _planAlbumsAdminService.CopyAsync(id).ConfigureAwait(false);
        }
    }
}
