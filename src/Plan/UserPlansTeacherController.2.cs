using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// This policy applies to all actions in the class, together with their own attributes.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/teacher/plans")]
[Authorize("MCN.Teacher.UserPlan")]
public class UserPlansTeacherController : MCNController
{
    private readonly IUserPlansTeacherAppService _userPlanTeacherService;

    public UserPlansTeacherController(IUserPlansTeacherAppService userPlanTeacherService)
    {
        _userPlanTeacherService = userPlanTeacherService;
    }
    
    /// <summary>
    /// Every Authorize attribute here is combined with the class-level policy, and all must
    /// succeed.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("user-today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserTodayPlanForTeacherAsync(
        UserTodayPlanRequestDto input)
    {
        // The "user-today" route calls the teacher service's in-progress plan method.
        return await _userPlanTeacherService.GetUserInProgressPlanAsync(input);
    }

    /// <summary>
    /// This action uses the same policy stack as user-today. Its DTO types are shared with the
    /// admin item-info endpoint.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("item-info")]
    public async Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoForTeacherAsync(
        UserPlanItemInfoTeacherRequestDto input)
    {
        return await _userPlanTeacherService.GetUserPlanItemInfoAsync(input);
    }
}
