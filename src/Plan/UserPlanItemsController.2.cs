using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using Volo.Abp;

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
    /// </summary>
    [HttpPost]
    [Route("answer")]
    public virtual async Task<ResponseData<ExamAnswerResponseDto>> ExamAnswerAsync(
        ExamAnswerRequestDto input)
    {
        return await _userExamHistoriesAppService.InsertAsync(input);
    }
}
