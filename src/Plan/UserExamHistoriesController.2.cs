using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 用户答题纪相关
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
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<ResponseData<ExamAnswerResponseDto>> SelectAsync(Guid id)
        {
            return await _userExamHistoriesAppService.SelectAsync(id).ConfigureAwait(false);
        }
    }
}
