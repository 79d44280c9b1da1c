/*
 * Serves the signed-in app user under the MCN.UserInfos policy: a paged teacher list, plus reading
 * and updating a student record.
 */
using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.User.App.Dtos;

namespace QuaviNia.XTime.MCN.User
{
    /// <summary>
    /// 用户-前端接口
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize(MCNPermissions.UserInfos.Default)]
    [Route("api/mcn/app/user")]
    public class UsersController : MCNController
    {
        private readonly IUsersAppService _usersAppService;

        public UsersController(IUsersAppService usersAppService)
        {
            _usersAppService = usersAppService;
        }

        /// <summary>
        /// 分页获取教师
        /// 教师分页
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet("teacher-page")]
        public async Task<ResponseData<PagedResultDto<TeacherPageResponseDto>>> GetTeacherPageAsync(TeacherPageRequestDto input)
        {
            return await _usersAppService.GetTeacherPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取学生详情
        /// 学生信息
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<ResponseData<StudentAppResponseDto>> GetStudentAsync()
        {
            // No id is passed, so the service alone decides which student record is returned.
            return await _usersAppService.GetStudentAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// 修改学生课程状态及所在学校id
        /// 学生账户修改
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<ResponseData<UpdateStudentAppResponseDto>> UpdateStudentAppAsync(UpdateStudentAppRequestDto input)
        {
            // Like the read, the update carries no id in its route. The input DTO is the only data the
            // client supplies, and the service's ResponseData wrapper of the response DTO is passed back unchanged.
            return await _usersAppService.UpdateStudentAppAsync(input).ConfigureAwait(false);
        }
    }
}
