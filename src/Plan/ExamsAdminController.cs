/*
 * Admin read and update of exam papers by item id. The class is guarded by MCN.Admin.Exams, and
 * updating also needs MCN.Admin.Exams.Update.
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

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 考试题目相关接口
    /// 考卷API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize(MCNPermissions.Admin.Exams.Default)]
    [Route("api/mcn/admin/exams")]
    public class ExamsAdminController : MCNController
    {
        private readonly IExamsAdminAppService _examsAdminService;

        public ExamsAdminController(IExamsAdminAppService examsAdminService)
        {
            _examsAdminService = examsAdminService;
        }

        /// <summary>
        /// 按照 Id 读取一条原始数据
        /// 获取
        /// 考卷
        /// </summary>
        /// <param name="itemId">标识</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{itemId}")]
        public virtual async Task<ResponseData<ExamsDto>> GetAsync(Guid itemId)
        {
            // The Guid comes from the itemId route segment, and the controller passes it on
            // without checking that the item exists.
            return await _examsAdminService.GetAsync(itemId).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// 修改考卷和考试项目关联的考卷
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut]
        [Route("{itemId}")]
        [Authorize(MCNPermissions.Admin.Exams.Update)]
        public virtual async Task<ResponseData<ExamsUpdateResponseDto>> UpdateAsync(Guid itemId, ExamsCreateDto input)
        {
            // Per its summary, the update changes both the paper and the paper linked to the exam
            // project. That work lies in the service, which receives the create DTO as its input.
            return await _examsAdminService.UpdateAsync(itemId, input).ConfigureAwait(false);
        }
    }
}
