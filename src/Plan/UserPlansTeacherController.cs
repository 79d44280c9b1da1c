/*
 * Lets teachers read a learner's in-progress plans and the details of one plan item. Both GET
 * routes pass their request object to IUserPlansTeacherAppService and return its result unchanged.
 * The MCN.Teacher.UserPlan policy is set on the class and repeated on each action.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp;
using System.Net.Mime;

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
    private readonly IUserPlansTeacherAppService _userPlansTeacherService;

    public UserPlansTeacherController(IUserPlansTeacherAppService userPlansTeacherService)
    {
        _userPlansTeacherService = userPlansTeacherService;
    }

    /// <summary>
    /// Every Authorize attribute here is combined with the class-level policy, and all must
    /// succeed.
    /// All the Authorize attributes apply together, so the caller must be signed in and meet
    /// MCN.Teacher.UserPlan before the in-progress query runs.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("user-today")]
    public async Task<ResponseData<List<UserTodayPlanResponseDto>>> GetUserTodayPlanForTeacherAsync(
        UserTodayPlanRequestDto input)
    {
        // The "user-today" route calls the teacher service's in-progress plan method.
        return await _userPlansTeacherService.GetUserInProgressPlanAsync(input);
    }

    /// <summary>
    /// This action uses the same policy stack as user-today. Its DTO types are shared with the
    /// admin item-info endpoint.
    /// The item-info route reuses the teacher request and response types, which the admin
    /// controller's item-info route also uses.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("item-info")]
    public async Task<ResponseData<UserPlanItemInfoTeacherResponseDto>> GetUserPlanItemInfoForTeacherAsync(
        UserPlanItemInfoTeacherRequestDto input)
    {
        return await _userPlansTeacherService.GetUserPlanItemInfoAsync(input);
    }
}
