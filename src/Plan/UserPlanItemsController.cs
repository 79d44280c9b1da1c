/*
 * Serves a learner's plan-item routes: reading one item, changing an item's status and submitting
 * an exam answer. Item reads and status changes go to IUserPlanItemsAppService, and answers go to
 * IUserExamHistoriesAppService. The two services are called independently, so no call order is
 * needed, and every route only requires sign-in.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp;
using System.Net.Mime;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// These are learner-facing endpoints. Authentication is the only gate declared here.
/// </summary>
[Area("mCN")]
[RemoteService(Name = "MCN")]
[Route("api/mcn/app/user-plan-items")]
[Authorize]
public class UserPlanItemsController : MCNController
{
    /// <summary>
    /// This controller uses two services: plan item reads and status changes go to one, exam
    /// answers to the other.
    /// </summary>
    private readonly IUserPlanItemsAppService _userPlanItemsAppService;

    private readonly IUserExamHistoriesAppService _userExamHistoriesAppService;

    public UserPlanItemsController(IUserPlanItemsAppService userPlanItemsAppService,
        IUserExamHistoriesAppService userExamHistoriesAppService)
    {
        _userPlanItemsAppService = userPlanItemsAppService;
        _userExamHistoriesAppService = userExamHistoriesAppService;
    }

    /// <summary>
    /// The Guid route id must parse, or binding fails before the service call.
    /// The template has no guid constraint, so any single segment after user-plan-items matches
    /// this GET, and id is bound from that segment.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public async Task<ResponseData<UserPlanItemInfoResponseDto>> GetUserPlanItemInfoAsync(Guid id)
    {
        return await _userPlanItemsAppService.GetUserPlanItemInfoAsync(id);
    }

    /// <summary>
    /// This update goes through the learner app service, not the teacher or admin one.
    /// </summary>
    [HttpPut("status")]
    public async Task<ResponseData<UserPlanItemStatusUpdateResponseDto>> UpdateUserPlanItemStatusAsync(
        UserPlanItemStatusUpdateRequestDto input)
    {
        return await _userPlanItemsAppService.UpdateUserPlanItemStatusAsync(input);
    }

    /// <summary>
    /// Submitting an answer inserts an exam history record through the exam histories service, not
    /// the plan items service.
    /// An answer is recorded through the exam-history service's InsertAsync, and the response it
    /// builds is returned as is.
    /// </summary>
    [HttpPost]
    [Route("answer")]
    public virtual async Task<ResponseData<ExamAnswerResponseDto>> ExamAnswerAsync(
        ExamAnswerRequestDto input)
    {
        return await _userExamHistoriesAppService.InsertAsync(input);
    }
}
