/*
 * Reads and changes the questions of one exam through the injected context, with at most one save
 * per call. Insert appends to the exam's existing questions. Update deletes all of them and
 * inserts the given list, so question ids change on every update. Both write paths go through
 * AddQuestions, which only stages rows; the caller's save commits them. Missing rows give
 * ResponseData.Fail with 404 instead of an exception.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Serves the admin exam-question routes over ExamQuestions.
/// </summary>
public class ExamQuestionsAdminAppService : IExamQuestionsAdminAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;

    public ExamQuestionsAdminAppService(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<ResponseData<List<ExamQuestionsDto>>> GetAsync(Guid examId)
    {
        // Includes disabled questions and their answers. The order is by Sort alone, so equal Sort
        // values come back in no set order.
        var questions = await _dbContext.ExamQuestions.Where(x => x.ExamId == examId).OrderBy(x => x.Sort)
            .Select(x => new ExamQuestionsDto
            {
                Id = x.Id,
                ExamId = x.ExamId,
                Title = x.Title,
                Options = x.Options,
                Answer = x.Answer,
                Score = x.Score,
                Sort = x.Sort,
                Status = x.Status
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<List<ExamQuestionsDto>>.Success(questions);
    }

    public async Task<ResponseData<ExamQuestionsCreateResponseDto>> InsertAsync(Guid examId, List<ExamQuestionsCreateDto> input)
    {
        // An empty input list passes this check, adds nothing and still succeeds.
        if (!await _dbContext.Exams.AnyAsync(x => x.Id == examId).ConfigureAwait(false))
        {
            return ResponseData<ExamQuestionsCreateResponseDto>.Fail(404, "The exam was not found.");
        }

        AddQuestions(examId, input);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        // The returned Id is the exam's id, not the ids of the new questions.
        return ResponseData<ExamQuestionsCreateResponseDto>.Success(new ExamQuestionsCreateResponseDto { Id = examId });
    }

    public async Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateAsync(Guid examId, List<ExamQuestionsCreateDto> input)
    {
        if (!await _dbContext.Exams.AnyAsync(x => x.Id == examId).ConfigureAwait(false))
        {
            return ResponseData<ExamQuestionsUpdateResponseDto>.Fail(404, "The exam was not found.");
        }

        // The removal and the new rows are saved in one SaveChangesAsync, so they commit together.
        // For example, an exam with 3 questions updated with 2 ends with exactly those 2, both
        // enabled with new ids; any disabled status is lost.
        _dbContext.ExamQuestions.RemoveRange(await _dbContext.ExamQuestions.Where(x => x.ExamId == examId).ToListAsync().ConfigureAwait(false));
        AddQuestions(examId, input);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<ExamQuestionsUpdateResponseDto>.Success(new ExamQuestionsUpdateResponseDto { Id = examId });
    }

    public async Task<ResponseData<ExamQuestionsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status)
    {
        var question = await _dbContext.ExamQuestions.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (question == null)
        {
            return ResponseData<ExamQuestionsUpdateResponseDto>.Fail(404, "The question was not found.");
        }

        // Disabling a question removes it from the exam's TotalScore and QuestionCount in
        // ExamsAdminAppService.
        question.Status = status;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<ExamQuestionsUpdateResponseDto>.Success(new ExamQuestionsUpdateResponseDto { Id = question.Id });
    }

    public async Task<ResponseData<ExamQuestionsDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var question = await _dbContext.ExamQuestions.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (question == null)
        {
            return ResponseData<ExamQuestionsDeleteResponseDto>.Fail(404, "The question was not found.");
        }

        // Deleting a question also removes nothing else, since no table refers to ExamQuestions.
        _dbContext.ExamQuestions.Remove(question);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<ExamQuestionsDeleteResponseDto>.Success(new ExamQuestionsDeleteResponseDto { Id = id });
    }

    private void AddQuestions(Guid examId, List<ExamQuestionsCreateDto> input)
    {
        // One local timestamp is shared by the whole batch, so questions added together have the
        // same CreationTime.
        var creationTime = DateTime.Now;
        _dbContext.ExamQuestions.AddRange(input.Select(x => new ExamQuestions
        {
            Id = Guid.NewGuid(),
            ExamId = examId,
            Title = x.Title,
            Options = x.Options,
            Answer = x.Answer,
            Score = x.Score,
            Sort = x.Sort,
            Status = Status.Enable,
            CreationTime = creationTime
        }));
    }
}
