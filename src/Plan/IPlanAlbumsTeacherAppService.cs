/*
 * Pages plan albums for teacher routes, with teacher album DTOs in and out.
 */
using QuaviNia.XTime.MCN.Plan.Teacher.Dtos;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IPlanAlbumsTeacherAppService
{
    Task<ResponseData<PagedResultDto<PlanAlbumsPageResponseDto>>> GetPageAsync(PlanAlbumsPageRequestDto input);
}
