/*
 * Exposes student self-registration as a POST that hands the request DTO straight to the account
 * application service and returns that service's response DTO unchanged.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime.MCN.User.App.Dtos;

namespace QuaviNia.XTime.MCN.User;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/account")]
public class AccountController : MCNController
{
    private readonly IAccountAppService _accountAppService;
    
    public AccountController(IAccountAppService accountAppService)
    {
        _accountAppService = accountAppService;
    }
    
    /// <summary>
    /// 注册学生信息
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("register-student")]
    public virtual async Task<RegisterStudentResponseDto> RegisterStudentAsync(RegisterStudentRequestDto input)
    {
        // No Authorize attribute appears on this class or this action, so no policy declared here
        // restricts who may call it.
        return await _accountAppService.RegisterStudentAsync(input);
    }
}
