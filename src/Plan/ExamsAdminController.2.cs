using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 考试题目相关接口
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
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{itemId}")]
        public virtual async Task<ResponseData<ExamsDto>> GetAsync(Guid itemId)
        {
            return await _examsAdminService.GetAsync(itemId).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut]
        [Route("{itemId}")]
        [Authorize(MCNPermissions.Admin.Exams.Update)]
        public virtual async Task<ResponseData<ExamsUpdateResponseDto>> UpdateAsync(Guid itemId, ExamsCreateDto input)
        {
            return await _examsAdminService.UpdateAsync(itemId, input).ConfigureAwait(false);
        }
    }
}
