using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;

namespace QuaviNia.XTime.MCN.Plan;

public interface IExamQuestionsAdminAppService
{
    /// <summary>
    /// The questions of the exam examId, by Sort.
    /// </summary>
    Task<ResponseData<List<ExamQuestionsDto>>> GetAsync(Guid examId);

    Task<ResponseData<ExamQuestionsCreateResponseDto>> InsertAsync(Guid examId, List<ExamQuestionsCreateDto> input);

    /// <summary>
    /// Replaces all the questions of the exam.
    /// </summary>
    Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateAsync(Guid examId, List<ExamQuestionsCreateDto> input);

    Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status);

    Task<ResponseData<ExamQuestionsDeleteResponseDto>> DeleteAsync(Guid id);
}
