/*
 * Serves a learner's plan-item routes: reading one item, changing an item's status and submitting
 * an exam answer. Item reads and status changes go to IUserPlanItemsAppService, and answers go to
 * IUserExamHistoriesAppService. The two services are called independently, so no call order is
 * needed, and every route only requires sign-in.
 */
using System;
using System.Net.Mime;
using System.Threading.Tasks;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;

namespace QuaviNia.XTime.MCN.Plan;

[Area("mCN")]
[RemoteService(Name = "MCN")]
[Authorize]
[Route("api/mcn/app/user-plan-items")]
public class UserPlanItemsController : MCNController
{
    private readonly IUserPlanItemsAppService _userPlanItemsAppService;
    private readonly IUserExamHistoriesAppService _userExamHistoriesAppService;

    public UserPlanItemsController(
        IUserPlanItemsAppService userPlanItemsAppService,
        IUserExamHistoriesAppService userExamHistoriesAppService)
    {
        _userPlanItemsAppService = userPlanItemsAppService;
        _userExamHistoriesAppService = userExamHistoriesAppService;
    }

    /// <summary>
    /// The template has no guid constraint, so any single segment after user-plan-items matches
    /// this GET, and id is bound from that segment.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public async Task<UserPlanItemInfoResponseDto> GetUserPlanItemInfoAsync(Guid id)
    {
        return await _userPlanItemsAppService.GetUserPlanItemInfoAsync(id).ConfigureAwait(false);
    }

    [HttpPut("status")]
    public async Task UpdateUserPlanItemStatusAsync(UserPlanItemStatusUpdateRequestDto input)
    {
        await _userPlanItemsAppService.UpdateUserPlanItemStatusAsync(input).ConfigureAwait(false);
    }

    /// <summary>
    /// An answer is recorded through the exam-history service's InsertAsync, and the response it
    /// builds is returned as is.
    /// </summary>
    [HttpPost]
    [Route("answer")]
    public virtual async Task<ExamAnswerResponseDto> ExamAnswerAsync(ExamAnswerRequestDto input)
    {
        return await _userExamHistoriesAppService.InsertAsync(input).ConfigureAwait(false);
    }
}
