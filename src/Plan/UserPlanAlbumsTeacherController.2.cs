using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Dtos.Teacher;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The class-level [Authorize] only requires sign-in. Creating an album also needs the create
/// permission below; reading a plan does not.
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
    /// </summary>
    [HttpPost]
    [Authorize("MCN.Teacher.UserPlanAlbums.Create")]
    public virtual async Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(
        UserPlanAlbumsCreateRequestDto input)
    {
        return await _userPlanAlbumsTeacherService.InsertAsync(input);
    }
    
    /// <summary>
    /// The id comes from the route and the remaining filters come from the input DTO. Both are
    /// passed through unchanged.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
    {
        return await _userPlanAlbumsTeacherService.GetUserPlanAsync(id, input);
    }
}
