using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanAlbumsAdminAppService
{
    Task<ResponseData<UserPlanAlbumsCreateResponseDto>> InsertAsync(UserPlanAlbumsCreateRequestDto input);

    /// <summary>
    /// input.UserId's plans under the album id.
    /// </summary>
    Task<ResponseData<UserPlanResponseDto>> GetUserPlanAsync(Guid id, UserPlanRequestDto input);
}
