/*
 * Exposes student self-registration as a POST that hands the request DTO straight to the account
 * application service and returns that service's ResponseData wrapper of the response DTO unchanged.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN;
using QuaviNia.XTime.MCN.User.App.Dtos;
using System;

namespace QuaviNia.XTime.MCN.User
{
    /// <summary>
    /// 账户登录相关
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Route("api/mcn/account")]
    public class AccountController : MCNController
    {
        private readonly IAccountAppService _accountAppService;

        /// <summary>
        /// Carries no Authorize attribute, so registration is reachable by anonymous callers.
        /// </summary>
        public AccountController(IAccountAppService accountAppService)
        {
            _accountAppService = accountAppService;
        }

        /// <summary>
        /// 普通用户注册
        /// 注册学生信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost("register-student")]
        public virtual async Task<ResponseData<RegisterStudentResponseDto>> RegisterStudentAsync(RegisterStudentRequestDto input)
        {
            // No Authorize attribute appears on this class or this action, so no policy declared here
            // restricts who may call it.
            return await _accountAppService.RegisterStudentAsync(input).ConfigureAwait(false);
        }
    }
}
