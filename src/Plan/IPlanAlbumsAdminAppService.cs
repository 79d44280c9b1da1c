using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IPlanAlbumsAdminAppService
{
    Task<ResponseData<PlanAlbumsDto>> GetAsync(Guid id);

    Task<ResponseData<PagedResultDto<PlanAlbumsPageResponseDto>>> GetPageAsync(PlanAlbumsPageRequestDto input);

    Task<ResponseData<PlanAlbumsCreateResponseDto>> InsertAsync(PlanAlbumsCreateDto input);

    Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateAsync(Guid id, PlanAlbumsUpdateDto input);

    Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status);

    Task<ResponseData<PlanAlbumsDeleteResponseDto>> DeleteAsync(Guid id);

    /// <summary>
    /// Makes a new album "Name (copy)" with copies of the album's plans, items, exams and questions.
    /// </summary>
    Task<ResponseData<PlanAlbumsCreateResponseDto>> CopyAsync(Guid id);
}
