/*
 * Serves the signed-in app user under the MCN.UserInfos policy: a paged teacher list, plus reading
 * and updating a student record.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.User.App.Dtos;

namespace QuaviNia.XTime.MCN.User;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/app/user")]
[Authorize("MCN.UserInfos")]
public class UsersController : MCNController
{
    private readonly IUsersAppService _userInfosAppService;

    public UsersController(IUsersAppService userInfosAppService)
    {
        _userInfosAppService = userInfosAppService;
    }

    /// <summary>
    /// 教师分页
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet("teacher-page")]
    public async Task<PagedResultDto<TeacherPageResponseDto>> GetTeacherPageAsync(TeacherPageRequestDto input)
    {
        return await _userInfosAppService.GetTeacherPageAsync(input);
    }
    /// <summary>
    /// 学生信息
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public async Task<StudentAppResponseDto> GetStudentAsync()
    {
        // No id is passed, so the service alone decides which student record is returned.
        return await _userInfosAppService.GetStudentAsync();
    }

    /// <summary>
    /// 学生账户修改
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPut]
    public async Task<UpdateStudentAppResponseDto> UpdateStudentAppAsync(UpdateStudentAppRequestDto input)
    {
        // Like the read, the update carries no id in its route. The input DTO is the only data the
        // client supplies, and the service's response DTO is passed back unchanged.
        return await _userInfosAppService.UpdateStudentAppAsync(input);
    }
}
