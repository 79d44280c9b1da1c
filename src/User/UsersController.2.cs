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
        private readonly IUsersAppService _userInfosAppService;

        public UsersController(IUsersAppService userInfosAppService)
        {
            _userInfosAppService = userInfosAppService;
        }

        /// <summary>
        /// 分页获取教师
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet("teacher-page")]
        public async Task<ResponseData<PagedResultDto<TeacherPageResponseDto>>> GetTeacherPageAsync(TeacherPageRequestDto input)
        {
            return await _userInfosAppService.GetTeacherPageAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 获取学生详情
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        public async Task<ResponseData<StudentAppResponseDto>> GetStudentAsync()
        {
            return await _userInfosAppService.GetStudentAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// 修改学生课程状态及所在学校id
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPut]
        public async Task<ResponseData<UpdateStudentAppResponseDto>> UpdateStudentAppAsync(UpdateStudentAppRequestDto input)
        {
            return await _userInfosAppService.UpdateStudentAppAsync(input).ConfigureAwait(false);
        }
    }
}
