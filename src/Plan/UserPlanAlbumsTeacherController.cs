/*
 * Teacher-side counterpart of the admin user-plan-albums endpoints: assign exam projects to users
 * and view a project's per-grade plan, through the teacher service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.MCN.Plan.Dtos.Teacher;
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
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
        /// 给用户添加考试项目
        /// </summary>
        [HttpPost]
        [Authorize("MCN.Teacher.UserPlanAlbums.Create")]
        public virtual async Task InsertAsync(UserPlanAlbumsCreateRequestDto input)
        {
            // Assigning needs MCN.Teacher.UserPlanAlbums.Create besides the class login check. The
            // call returns no body, so success shows only in the status code.
            await _userPlanAlbumsTeacherService.InsertAsync(input);
        }


        /// <summary>
        /// 教师端从考试项目列表中点击查看年级考试项目
        /// </summary>
        /// <param name="id">考试项目ID</param>
        /// <param name="input"></param>
        [Route("{id}")]
        [HttpGet]
        public async Task<UserPlanResponseDto> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
        {
            // No named policy is attached, so any signed-in user passes authorization. The id
            // names the exam project, and input holds further request fields; both are passed on
            // unchanged.
            return await _userPlanAlbumsTeacherService.GetUserPlanAsync(id, input);
        }
    }
}
