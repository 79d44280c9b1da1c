/*
 * Admin endpoints for listing, reading and changing students, each forwarding to the admin user
 * service. The class-level policy MCN.Admin.Students guards every action. The update action also
 * needs MCN.Admin.Students.Update, because ASP.NET Core requires every Authorize attribute that
 * applies to pass.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN;
using QuaviNia.XTime.MCN.User.Admin.Dtos;

namespace QuaviNia.XTime.MCN.User
{
    /// <summary>
    /// 普通用户-后台管理
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize(MCNPermissions.Admin.Students.Default)]
    [Route("api/mcn/admin/user")]
    public class UsersAdminController : MCNController
    {
        private readonly IUsersAdminAppService _usersAdminAppService;

        public UsersAdminController(IUsersAdminAppService usersAdminAppService)
        {
            _usersAdminAppService = usersAdminAppService;
        }

        /// <summary>
        /// 分页获取学生
        /// 学生分页
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet("student/page")]
        public async Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input)
        {
            // Paging and filter values arrive in input, and the service's paged result, wrapped in ResponseData, is
            // returned unchanged. The controller adds no filtering of its own.
            return await _usersAdminAppService.GetStudentPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取学生详情
        /// 获取学生信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id}")]
        public async Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id)
        {
            return await _usersAdminAppService.GetStudentAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// 修改学生状态及所在学校id
        /// 修改学生状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut("{id}")]
        [Authorize(MCNPermissions.Admin.Students.Update)]
        public async Task<ResponseData<UpdateStudentResponseDto>> UpdateStudentAsync(Guid id, UpdateStudentRequestDto input)
        {
            // The id comes from the route and the new values from input. The service call returns
            // a ResponseData, which the client receives unchanged.
            return await _usersAdminAppService.UpdateStudentAsync(id, input).ConfigureAwait(false);
        }
    }
}
