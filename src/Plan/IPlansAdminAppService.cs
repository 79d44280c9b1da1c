/*
 * Declares the admin operations on plans: fetch one, page with filters, create under an album,
 * edit, change status and delete, each wrapped in ResponseData.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IPlansAdminAppService
{
    Task<ResponseData<PlansDto>> GetAsync(Guid id);

    Task<ResponseData<PagedResultDto<PlansPageResponseDto>>> GetPageAsync(PlansPageRequestDto input);

    /// <summary>
    /// PlansAdminAppService returns 404 when input.PlanAlbumId names no album.
    /// </summary>
    Task<ResponseData<PlansCreateResponseDto>> InsertAsync(PlansCreateDto input);

    Task<ResponseData<PlansUpdateResponseDto>> UpdateAsync(Guid id, PlansUpdateDto input);

    Task<ResponseData<PlansUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status);

    Task<ResponseData<PlansDeleteResponseDto>> DeleteAsync(Guid id);
}
