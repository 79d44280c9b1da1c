/*
 * Admin CRUD over exam projects, plus status change and copy, each forwarding to the plan-albums
 * admin service. The class-level Authorize only demands login. Each action adds its own policy:
 * MCN.Admin.PlanAlbums for reads, or the Create, Update or Delete variant for writes. Actions
 * split by verb and by the literal segments page, status and copy.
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
    /// 试卷试题相关接口
    /// 考试项目API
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
        /// 获取
        /// 考试项目
        /// </summary>
        /// <param name="id">标识</param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Default)]
        public virtual async Task<ResponseData<PlanAlbumsDto>> GetAsync(Guid id)
        {
            // The literal page route outranks this {id} template, so GET plan-albums/page reaches
            // GetPageAsync rather than failing to parse "page" as a Guid.
            return await _planAlbumsAdminService.GetAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 分页查询业务数据
        /// 获取
        /// 分页考试项目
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
        /// 添加
        /// 考试项目
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Create)]
        public virtual async Task<ResponseData<PlanAlbumsCreateResponseDto>> InsertAsync(PlanAlbumsCreateDto input)
        {
            // Returns the service's ResponseData wrapper of the create response DTO unchanged. The controller does no
            // validation of its own.
            return await _planAlbumsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// 修改
        /// 考试项目
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Update)]
        public virtual async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateAsync(Guid id, PlanAlbumsUpdateDto input)
        {
            // Update and status change both return ResponseData<PlanAlbumsUpdateResponseDto> and share the
            // Update policy. They differ only by route: {id} versus status/{id}.
            return await _planAlbumsAdminService.UpdateAsync(id, input).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改状态
        /// 修改
        /// 考试项目状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Update)]
        public virtual async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateStatusAsync(Guid id, QuaviNia.XTime.Enum.Status status)
        {
            // status is not in the route template, so it is read from the query string, where an
            // enum accepts either its member name or its numeric value.
            return await _planAlbumsAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false);
        }

        /// <summary>
        /// 删除一条数据
        /// 删除
        /// 考试项目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Delete)]
        public virtual async Task<ResponseData<PlanAlbumsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            // Returns the service's ResponseData wrapper of the delete response DTO as the body.
            return await _planAlbumsAdminService.DeleteAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 复制练习册
        /// 复制考试项目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet, Route("copy/{id}")]
        [Authorize(MCNPermissions.Admin.PlanAlbums.Create)]
        public virtual async Task CopyAsync(Guid id)
        {
            // Copying sits under copy/{id} and is checked against the Create policy rather than
            // the read policy. Nothing is returned, so the client receives no id for any copy
            // made.
            await _planAlbumsAdminService.CopyAsync(id).ConfigureAwait(false);
        }
    }
}
