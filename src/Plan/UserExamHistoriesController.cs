/*
 * Returns a user's exam record to mobile clients by id. Only login is required, and the id goes
 * straight to the exam histories service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 用户考试历史API
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Route("api/mcn/user/user-exam-histories")]
    [Authorize]
    public class UserExamHistoriesController : MCNController
    {
        private readonly IUserExamHistoriesAppService _userExamHistoriesAppService;

        public UserExamHistoriesController(IUserExamHistoriesAppService userExamHistoriesAppService)
        {
            _userExamHistoriesAppService = userExamHistoriesAppService;
        }

        /// <summary>
        /// 手机端获取用户考试记录
        /// </summary>
        /// <param name="id">用户考试项目Id</param>
        [Route("{id}")]
        [HttpGet]
        public async Task<ExamAnswerResponseDto> SelectAsync(Guid id)
        {
            // Per its parameter doc, the id names a user exam project, not a history row. No named
            // policy applies, so any signed-in user can call this.
            return await _userExamHistoriesAppService.SelectAsync(id);
        }

    }
}
