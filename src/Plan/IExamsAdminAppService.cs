using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IExamsAdminAppService
{
    /// <summary>
    /// The exam of the plan item itemId.
    /// </summary>
    Task<ResponseData<ExamsDto>> GetAsync(Guid itemId);

    /// <summary>
    /// Creates the exam of the plan item itemId, or updates it.
    /// </summary>
    Task<ResponseData<ExamsUpdateResponseDto>> UpdateAsync(Guid itemId, ExamsCreateDto input);
}
