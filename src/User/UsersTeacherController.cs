/*
 * Teacher-side student list and student detail. Both sit under the MCN.Teacher.Students policy and
 * both are forwarded to the teacher user service.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN;
using QuaviNia.XTime.MCN.User.Teacher.Dtos;

namespace QuaviNia.XTime.MCN.User
{
    /// <summary>
    /// 普通用户-教师端
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize(MCNPermissions.Teacher.Students.Default)]
    [Route("api/mcn/teacher/user")]
    public class UsersTeacherController : MCNController
    {
        private readonly IUsersTeacherAppService _usersTeacherAppService;

        public UsersTeacherController(IUsersTeacherAppService usersTeacherAppService)
        {
            _usersTeacherAppService = usersTeacherAppService;
        }

        /// <summary>
        /// 分页获取学生
        /// 教师端学生分页
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet("page")]
        public async Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input)
        {
            // This controller adds no filtering of its own; input and the service's ResponseData-wrapped paged result pass through
            // unchanged.
            return await _usersTeacherAppService.GetStudentPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取学生详情
        /// 教师端获取学生信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{Id}")]
        public async Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id)
        {
            // The template names its parameter Id while the method parameter is id. Route values bind
            // case-insensitively, so the Guid still arrives here.
            return await _usersTeacherAppService.GetStudentAsync(id).ConfigureAwait(false);
        }
    }
}
