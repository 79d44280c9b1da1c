using QuaviNia.XTime.MCN;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using QuaviNia.XTime;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan
{
    /// <summary>
    /// 用户练习册相关接口
    /// </summary>
    [Area(MCNRemoteServiceConsts.ModuleName)]
    [RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
    [Authorize]
    [Route("api/mcn/admin/user-plan-albums")]
    public class UserPlanAlbumsAdminrController : MCNController
    {
        private readonly IUserPlanAlbumsAdminAppService _userPlanAlbumsAdminService;

        public UserPlanAlbumsAdminrController(IUserPlanAlbumsAdminAppService userPlanAlbumsAdminService)
        {
            _userPlanAlbumsAdminService = userPlanAlbumsAdminService;
        }

        /// <summary>
        /// 创建找到上一次做题试题
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpPost]
        [Authorize(MCNPermissions.Admin.UserPlanAlbums.Create)]
        public virtual async Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(UserPlanAlbumsCreateRequestDto input)
        {
            return await _userPlanAlbumsAdminService.InsertAsync(input).ConfigureAwait(false);
        }

        /// <summary>
        /// 本次做题情况
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        [HttpGet, Route("{id}")]
        public async Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input)
        {
            return await _userPlanAlbumsAdminService.GetUserPlanAsync(id, input).ConfigureAwait(false);
        }
    }
}
