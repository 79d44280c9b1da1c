using QuaviNia.XTime.MCN.Plan.App.Dtos;
using QuaviNia.XTime.MCN.Plan.Dtos.App;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserPlanAlbumsAppService
{
    /// <summary>
    /// The caller's assigned albums, newest first.
    /// </summary>
    Task<ResponseData<PagedResultDto<UserPlanAlbumsPageResponseDto>>> GetPageAsync(UserPlanAlbumsPageRequestDto input);

    /// <summary>
    /// The album id with the caller's plans under it.
    /// </summary>
    Task<ResponseData<PlanAlbumsDto>> GetUserPlanAsync(Guid id);
}
