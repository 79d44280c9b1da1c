/*
 * Returns a user's exam record to mobile clients by id. Only login is required, and the id goes
 * straight to the exam histories service.
 */
using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 用户答题纪相关
    /// 用户考试历史API
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/user/user-exam-histories")]
    public class UserExamHistoriesController : MCNController
    {
        private readonly IUserExamHistoriesAppService _userExamHistoriesAppService;

        public UserExamHistoriesController(IUserExamHistoriesAppService userExamHistoriesAppService)
        {
            _userExamHistoriesAppService = userExamHistoriesAppService;
        }

        /// <summary>
        /// 查看答案
        /// 手机端获取用户考试记录
        /// </summary>
        /// <param name="id">用户考试项目Id</param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<ResponseData<ExamAnswerResponseDto>> SelectAsync(Guid id)
        {
            // Per its parameter doc, the id names a user exam project, not a history row. No named
            // policy applies, so any signed-in user can call this.
            return await _userExamHistoriesAppService.SelectAsync(id).ConfigureAwait(false);
        }
    }
}
