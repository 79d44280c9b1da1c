/*
 * Reads and writes the exam attached to a plan item. The read computes the total score and
 * question count in the same query. The write creates the exam on the first call and afterwards
 * overwrites its name and pass score, keeping its id.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Serves the admin exam routes: the exam of a plan item over Exams.
/// </summary>
public class ExamsAdminAppService : IExamsAdminAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;

    public ExamsAdminAppService(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<ResponseData<ExamsDto>> GetAsync(Guid itemId)
    {
        // The totals are subqueries over enabled questions only. For example, enabled questions of
        // 10 and 20 and a disabled one of 5 give TotalScore 30 and QuestionCount 2.
        var exam = await _dbContext.Exams.Where(x => x.PlanItemId == itemId)
            .Select(x => new ExamsDto
            {
                Id = x.Id,
                PlanItemId = x.PlanItemId,
                Name = x.Name,
                PassScore = x.PassScore,
                TotalScore = _dbContext.ExamQuestions.Where(q => q.ExamId == x.Id && q.Status == Status.Enable).Sum(q => q.Score),
                QuestionCount = _dbContext.ExamQuestions.Count(q => q.ExamId == x.Id && q.Status == Status.Enable)
            })
            .FirstOrDefaultAsync().ConfigureAwait(false);
        if (exam == null)
        {
            return ResponseData<ExamsDto>.Fail(404, "The exam was not found.");
        }

        return ResponseData<ExamsDto>.Success(exam);
    }

    public async Task<ResponseData<ExamsUpdateResponseDto>> UpdateAsync(Guid itemId, ExamsCreateDto input)
    {
        // Checking the item first means a new exam never points at a missing plan item, whose
        // foreign key would otherwise fail on save.
        if (!await _dbContext.PlanItems.AnyAsync(x => x.Id == itemId).ConfigureAwait(false))
        {
            return ResponseData<ExamsUpdateResponseDto>.Fail(404, "The plan item was not found.");
        }

        var exam = await _dbContext.Exams.FirstOrDefaultAsync(x => x.PlanItemId == itemId).ConfigureAwait(false);
        if (exam == null)
        {
            // The id and creation time are set only here, so later updates keep them.
            exam = new Exams { Id = Guid.NewGuid(), PlanItemId = itemId, CreationTime = DateTime.Now };
            _dbContext.Exams.Add(exam);
        }

        exam.Name = input.Name;
        exam.PassScore = input.PassScore;
        // One save inserts the new exam or updates the existing one.
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<ExamsUpdateResponseDto>.Success(new ExamsUpdateResponseDto { Id = exam.Id });
    }
}
