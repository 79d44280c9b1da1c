/*
 * Lets teachers read a learner's in-progress plans and the details of one plan item. Both GET
 * routes pass their request object to IUserPlansTeacherAppService and return its result unchanged.
 * The MCN.Teacher.UserPlan policy is set on the class and repeated on each action.
 */
using System.Collections.Generic;
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize("MCN.Teacher.UserPlan")]
[Route("api/mcn/teacher/plans")]
public class UserPlansTeacherController : MCNController
{
    private readonly IUserPlansTeacherAppService _userPlanTeacherService;

    public UserPlansTeacherController(
        IUserPlansTeacherAppService userPlanTeacherService
    )
    {
        _userPlanTeacherService = userPlanTeacherService;
    }

    /// <summary>
    /// All the Authorize attributes apply together, so the caller must be signed in and meet
    /// MCN.Teacher.UserPlan before the in-progress query runs.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("user-today")]
    public async Task<List<UserTodayPlanResponseDto>> GetUserTodayPlanForTeacherAsync(
        UserTodayPlanRequestDto input
    )
    {
        return await _userPlanTeacherService.GetUserInProgressPlanAsync(input).ConfigureAwait(false);
    }

    /// <summary>
    /// The item-info route reuses the teacher request and response types, which the admin
    /// controller's item-info route also uses.
    /// </summary>
    [Authorize("MCN.Teacher.UserPlan")]
    [Authorize]
    [HttpGet("item-info")]
    public async Task<UserPlanItemInfoTeacherResponseDto> GetUserPlanItemInfoForTeacherAsync(
        UserPlanItemInfoTeacherRequestDto input
    )
    {
        return await _userPlanTeacherService.GetUserPlanItemInfoAsync(input).ConfigureAwait(false);
    }
}
