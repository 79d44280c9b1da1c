/*
 * Declares the admin operations on plan items: fetch one, page with filters, create, edit, change
 * status and delete, each result wrapped in ResponseData.
 */
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IPlanItemsAdminAppService
{
    Task<ResponseData<PlanItemsDto>> GetAsync(Guid id);

    Task<ResponseData<PagedResultDto<PlanItemsPageResponseDto>>> GetPageAsync(PlanItemsPageRequestDto input);

    Task<ResponseData<PlanItemsCreateResponseDto>> InsertAsync(PlanItemsCreateDto input);

    Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateAsync(Guid id, PlanItemsUpdateDto input);

    /// <summary>
    /// Changes only the status; the other fields are edited through UpdateAsync.
    /// </summary>
    Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status);

    Task<ResponseData<PlanItemsDeleteResponseDto>> DeleteAsync(Guid id);
}
