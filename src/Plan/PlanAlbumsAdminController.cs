/*
 * Admin CRUD over exam projects, plus status change and copy, each forwarding to the plan-albums
 * admin service. The class-level Authorize only demands login. Each action adds its own policy:
 * MCN.Admin.PlanAlbums for reads, or the Create, Update or Delete variant for writes. Actions
 * split by verb and by the literal segments page, status and copy.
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
    /// 考试项目API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/admin/plan-albums")]
    [Authorize]
    public class PlanAlbumsAdminController : MCNController
    {
        private readonly IPlanAlbumsAdminAppService _planAlbumsAdminService;

        public PlanAlbumsAdminController(IPlanAlbumsAdminAppService planAlbumsAdminService)
        {
            _planAlbumsAdminService = planAlbumsAdminService;
        }

        /// <summary>
        /// 获取
        /// 考试项目
        /// </summary>
        /// <param name="id">标识</param>
        [Route("{id}")]
        [Authorize("MCN.Admin.PlanAlbums")]
        [HttpGet]
        public virtual async Task<PlanAlbumsDto> GetAsync(Guid id)
        {
            // The literal page route outranks this {id} template, so GET plan-albums/page reaches
            // GetPageAsync rather than failing to parse "page" as a Guid.
            return await _planAlbumsAdminService.GetAsync(id);
        }

        /// <summary>
        /// 获取
        /// 分页考试项目
        /// </summary>
        [Route("page")]
        [HttpGet]
        [Authorize("MCN.Admin.PlanAlbums")]
        public virtual async Task<PagedResultDto<PlanAlbumsPageResponseDto>> GetPageAsync(PlanAlbumsPageRequestDto input)
        {
            return await _planAlbumsAdminService.GetPageAsync(input);
        }

        /// <summary>
        /// 添加
        /// 考试项目
        /// </summary>
        [HttpPost]
        [Authorize("MCN.Admin.PlanAlbums.Create")]
        public virtual async Task<PlanAlbumsCreateResponseDto> InsertAsync(PlanAlbumsCreateDto input)
        {
            // Returns the service's create response DTO unchanged. The controller does no
            // validation of its own.
            return await _planAlbumsAdminService.InsertAsync(input);
        }

        /// <summary>
        /// 修改 
        /// 考试项目
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        [Route("{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.PlanAlbums.Update")]
        public virtual async Task<PlanAlbumsUpdateResponseDto> UpdateAsync(Guid id, PlanAlbumsUpdateDto input)
        {
            // Update and status change both return PlanAlbumsUpdateResponseDto and share the
            // Update policy. They differ only by route: {id} versus status/{id}.
            return await _planAlbumsAdminService.UpdateAsync(id, input);
        }

        /// <summary>
        /// 修改
        /// 考试项目状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        [Route("status/{id}")]
        [HttpPut]
        [Authorize("MCN.Admin.PlanAlbums.Update")]
        public virtual async Task<PlanAlbumsUpdateResponseDto> UpdateStatusAsync(Guid id, Status status)
        {
            // status is not in the route template, so it is read from the query string, where an
            // enum accepts either its member name or its numeric value.
            return await _planAlbumsAdminService.UpdateStatusAsync(id, status);
        }

        /// <summary>
        /// 删除 
        /// 考试项目
        /// </summary>
        /// <param name="id"></param>
        [Route("{id}")]
        [HttpDelete]
        [Authorize("MCN.Admin.PlanAlbums.Delete")]
        public virtual async Task DeleteAsync(Guid id)
        {
            // Returns no body, so success is shown by the status code alone.
            await _planAlbumsAdminService.DeleteAsync(id);
        }


        /// <summary>
        /// 复制考试项目
        /// </summary>
        /// <param name="id"></param>
        [HttpGet]
        [Route("copy/{id}")]
        [Authorize("MCN.Admin.PlanAlbums.Create")]
        public virtual async Task CopyAsync(Guid id)
        {
            // Copying sits under copy/{id} and is checked against the Create policy rather than
            // the read policy. Nothing is returned, so the client receives no id for any copy
            // made.
            await _planAlbumsAdminService.CopyAsync(id);
        }
    }
}
