/*
 * Teacher-side counterpart of the admin user-plan-albums endpoints: assign exam projects to users
 * and view a project's per-grade plan, through the teacher service.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Dtos.Teacher;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The class-level [Authorize] only requires sign-in. Creating an album also needs the create
/// permission below; reading a plan does not.
/// 教师端用户考试项目API
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/teacher/user-plan-albums")]
[Authorize]
public class UserPlanAlbumsTeacherController : MCNController
{
    private readonly IUserPlanAlbumsTeacherAppService _userPlanAlbumsTeacherService;

    public UserPlanAlbumsTeacherController(IUserPlanAlbumsTeacherAppService userPlanAlbumsTeacherService)
    {
        _userPlanAlbumsTeacherService = userPlanAlbumsTeacherService;
    }

    /// <summary>
    /// This policy is evaluated together with the class-level [Authorize], and both must pass.
    /// 给用户添加考试项目
    /// </summary>
    [HttpPost]
    [Authorize("MCN.Teacher.UserPlanAlbums.Create")]
    public virtual async Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(
        UserPlanAlbumsCreateRequestDto input)
    {
        // Assigning needs MCN.Teacher.UserPlanAlbums.Create besides the class login check. The
        // call returns the service's ResponseData.
        return await _userPlanAlbumsTeacherService.InsertAsync(input);
    }

    /// <summary>
    /// The id comes from the route and the remaining filters come from the input DTO. Both are
    /// passed through unchanged.
    /// 教师端从考试项目列表中点击查看年级考试项目
    /// </summary>
    /// <param name="id">考试项目ID</param>
    /// <param name="input"></param>
    [HttpGet]
    [Route("{id}")]
    public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
    {
        // No named policy is attached, so any signed-in user passes authorization. The id
        // names the exam project, and input holds further request fields; both are passed on
        // unchanged.
        return await _userPlanAlbumsTeacherService.GetUserPlanAsync(id, input);
    }
}
