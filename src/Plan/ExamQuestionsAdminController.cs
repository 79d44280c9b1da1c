/*
 * Exposes exam-question administration over HTTP under api/mcn/admin/exam-questions. Each action
 * passes its arguments straight to the injected application service and returns that service's
 * ResponseData unchanged. Every action needs the class-level MCN.Admin.Exams policy. Create,
 * update, status change and delete also carry their own policy, and ASP.NET Core requires both to
 * pass.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 考试问题管理员控制器，处理考试问题相关的HTTP请求
    /// </summary>
    [Area("mCN")]
    [RemoteService(Name = "MCN")]
    [Authorize("MCN.Admin.Exams")]
    [Route("api/mcn/admin/exam-questions")]
    public class ExamQuestionsAdminController : MCNController // 继承自 MCNController
    {
        /// <summary>
        /// This is the only collaborator, and every action delegates to it, so any validation or
        /// persistence takes place there.
        /// </summary>
        private readonly IExamQuestionsAdminAppService _examQuestionsAdminService; // 注入考试问题管理员服务

        /// <summary>
        /// 初始化考试问题管理员控制器实例。
        /// </summary>
        /// <param name="examQuestionsAdminService">考试问题管理员服务</param>
        public ExamQuestionsAdminController(IExamQuestionsAdminAppService examQuestionsAdminService)
        {
            _examQuestionsAdminService = examQuestionsAdminService; // 初始化考试问题管理员服务
        }

        /// <summary>
        /// 获取考试问题
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        [HttpGet, Route("{id}")] // 处理获取考试问题的HTTP GET请求
        public virtual async Task<ResponseData<List<ExamQuestionsDto>>> GetAsync(Guid id)
        {
            // Returns a list even though it takes a single id, because that is the service
            // contract's shape. Only the class-level policy guards this read.
            return await _examQuestionsAdminService.GetAsync(id).ConfigureAwait(false); // 调用服务获取考试问题
        }

        /// <summary>
        /// 新增考试问题
        /// </summary>
        /// <param name="input">考试问题</param>
        /// <returns></returns>
        [HttpPost] // 处理新增考试问题的HTTP POST请求
        [Authorize("MCN.Admin.Exams.Create")]
        public virtual async Task<ResponseData<ExamQuestionsCreateResponseDto>> InsertAsync(Guid examId, List<ExamQuestionsCreateDto> input)
        {
            // Has no route template, so it binds to the base route. The examId is sent with the
            // whole batch in one service call.
            return await _examQuestionsAdminService.InsertAsync(examId, input).ConfigureAwait(false); // 调用服务新增考试问题
        }

        /// <summary>
        /// 修改考试问题
        /// </summary>
        /// <param name="input">考试问题</param>
        /// <returns></returns>
        [HttpPut] // 处理修改考试问题的HTTP PUT请求
        [Authorize("MCN.Admin.Exams.Update")]
        public virtual async Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateAsync(Guid examId, List<ExamQuestionsCreateDto> input)
        {
            // Uses the same PUT verb as the status action, but that action's status/{id} segment
            // keeps the two routes apart. The batch reuses the create DTO type.
            return await _examQuestionsAdminService.UpdateAsync(examId, input).ConfigureAwait(false); // 调用服务修改考试问题
        }

         /// <summary>
        /// 状态考试问题
        /// </summary>
        /// <param name="id">考试问题ID</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        [HttpPut, Route("status/{id}")] // 处理修改考试问题的HTTP PUT请求
        [Authorize("MCN.Admin.Exams.Update")]
        public virtual async Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateStatusAsync(Guid id, XTime.Enum.Status status)
        {
            // Shares the Update policy and the response type with the batch update.
            return await _examQuestionsAdminService.UpdateStatusAsync(id, status).ConfigureAwait(false); // 调用服务修改考试问题
        }

        /// <summary>
        /// 删除考试问题
        /// </summary>
        /// <param name="id">考试问题ID</param>
        /// <returns></returns>
        [HttpDelete, Route("{id}")] // 处理删除考试问题的HTTP DELETE请求
        [Authorize("MCN.Admin.Exams.Delete")]
        public virtual async Task<ResponseData<ExamQuestionsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            // Requires the Delete policy in addition to the class-level one.
            return await _examQuestionsAdminService.DeleteAsync(id).ConfigureAwait(false); // 调用服务删除考试问题
        }
    }
}
