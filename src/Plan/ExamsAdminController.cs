/*
 * Admin read and update of exam papers by item id. The class is guarded by MCN.Admin.Exams, and
 * updating also needs MCN.Admin.Exams.Update.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 考卷API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/admin/exams")]
    [Authorize("MCN.Admin.Exams")]
    public class ExamsAdminController : MCNController
    {
        private readonly IExamsAdminAppService _examsAdminService;

        public ExamsAdminController(IExamsAdminAppService examsAdminService)
        {
            _examsAdminService = examsAdminService;
        }

        /// <summary>
        /// 获取
        /// 考卷
        /// </summary>
        /// <param name="itemId">标识</param>
        [Route("{itemId}")]
        [HttpGet]
        public virtual async Task<ExamsDto> GetAsync(Guid itemId)
        {
            // The Guid comes from the itemId route segment, and the controller passes it on
            // without checking that the item exists.
            return await _examsAdminService.GetAsync(itemId);
        }

        /// <summary>
        /// 修改考卷和考试项目关联的考卷
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("{itemId}")]
        [HttpPut]
        [Authorize("MCN.Admin.Exams.Update")]
        public virtual async Task UpdateAsync(Guid itemId, ExamsCreateDto input)
        {
            // Per its summary, the update changes both the paper and the paper linked to the exam
            // project. That work lies in the service, which receives the create DTO as its input.
            await _examsAdminService.UpdateAsync(itemId, input);
        }
    }
}
