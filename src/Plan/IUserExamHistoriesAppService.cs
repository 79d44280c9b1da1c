using QuaviNia.XTime.MCN.Plan.App.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IUserExamHistoriesAppService
{
    /// <summary>
    /// The caller's latest answer sheet for the user plan item id.
    /// </summary>
    Task<ResponseData<ExamAnswerResponseDto>> SelectAsync(Guid id);

    /// <summary>
    /// Grades and saves the caller's answers, and completes the item.
    /// </summary>
    Task<ResponseData<ExamAnswerResponseDto>> InsertAsync(ExamAnswerRequestDto input);
}
