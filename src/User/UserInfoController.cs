/*
 * Exposes HTTP endpoints under api/mcn/user for reading and updating student records and paging
 * teacher lists, with every action handing its inputs to IUserInfosAppService and returning that
 * service's ResponseData unchanged. The class-level MCN.UserInfos policy applies to all actions,
 * and both updates also need MCN.UserInfos.Update. Student reads and updates come in two forms:
 * one takes a userId from the route, the other passes no id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.User.Admin.Dtos;
using QuaviNia.XTime.MCN.User.App.Dtos;

namespace QuaviNia.XTime.MCN.User;

/// <summary>
/// 用户信息的Controller
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize("MCN.UserInfos")]
[Route("api/mcn/user")]
public class UserInfoController : MCNController
{
    private readonly IUserInfosAppService _userInfosAppService;

    /// <summary>
    /// The service arrives through dependency injection, and every action relies on it.
    /// </summary>
    public UserInfoController(IUserInfosAppService userInfosAppService)
    {
        _userInfosAppService = userInfosAppService;
    }

    /// <summary>
    /// [MCN]分页查询学生列表
    /// </summary>
    [HttpGet("student/page")]
    public async Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(
        StudentPageRequestDto input)
    {
        return await _userInfosAppService.GetStudentPageAsync(input);
    }

    /// <summary>
    /// [MCN]查询学生详情
    /// </summary>
    /// <param name="userId">用户id</param>
    [HttpGet("{userId}")]
    public async Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid userId)
    {
        // The route is a single segment, so it doesn't clash with the two-segment student/page and
        // teacher/page routes.
        return await _userInfosAppService.GetStudentAsync(userId);
    }

    /// <summary>
    /// [MCN]更新学生信息
    /// </summary>
    [Authorize("MCN.UserInfos.Update")]
    [HttpPut("{userId}")]
    public async Task<ResponseData<UpdateStudentResponseDto>> UpdateStudentAsync(Guid userId,
        UpdateStudentRequestDto input)
    {
        // The id comes from the route and the changes come from the request body.
        return await _userInfosAppService.UpdateStudentAsync(userId, input);
    }

    /// <summary>
    /// [MCN]分页查询老师列表
    /// </summary>
    [Authorize("MCN.UserInfos")]
    [HttpGet("teacher/page")]
    public async Task<ResponseData<PagedResultDto<TeacherPageResponseDto>>> GetTeacherPageAsync(
        TeacherPageRequestDto input)
    {
        return await _userInfosAppService.GetTeacherPageAsync(input);
    }

    /// <summary>
    /// [MCN]查询学生信息(app)
    /// </summary>
    [Authorize("MCN.UserInfos")]
    [HttpGet]
    public async Task<ResponseData<StudentAppResponseDto>> GetStudentAsync()
    {
        // This overload passes no user id, so choosing the student is left to the service.
        return await _userInfosAppService.GetStudentAsync();
    }
    
    /// <summary>
    /// [MCN]更新学生信息(app)
    /// </summary>
    [Authorize("MCN.UserInfos.Update")]
    [HttpPut]
    public async Task<ResponseData<UpdateStudentAppResponseDto>> UpdateStudentAppAsync(UpdateStudentAppRequestDto input)
    {
        return await _userInfosAppService.UpdateStudentAppAsync(input);
    }
}
