using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN;
using QuaviNia.XTime.MCN.User.App.Dtos;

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
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost("register-student")]
        public virtual async Task<ResponseData<RegisterStudentResponseDto>> RegisterStudentAsync(RegisterStudentRequestDto input)
        {
            return await _accountAppService.RegisterStudentAsync(input).ConfigureAwait(false);
        }
    }
}
