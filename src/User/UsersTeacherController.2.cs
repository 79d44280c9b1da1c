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
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet("page")]
        public async Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input)
        {
            return await _usersTeacherAppService.GetStudentPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取学生详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{Id}")]
        public async Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id)
        {
            return await _usersTeacherAppService.GetStudentAsync(id).ConfigureAwait(false);
        }
    }
}
