/*
 * Runs the admin plan-item routes over one MCNDbContext. Single-row methods load the item by id,
 * return Fail(404) when it is missing, change it and save. Inserts first check that the parent
 * plan exists, and the listing filters, orders and pages items and flags which of them have an
 * exam.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Serves the admin plan-item routes over PlanItems.
/// </summary>
public class PlanItemsAdminAppService : IPlanItemsAdminAppService, ITransientDependency
{
    /// <summary>
    /// Shared by all methods; each write method saves its own changes before returning.
    /// </summary>
    private readonly MCNDbContext _dbContext;

    public PlanItemsAdminAppService(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Returns the full row, Content and CreationTime included, which the paged listing leaves out.
    /// </summary>
    public async Task<ResponseData<PlanItemsDto>> GetAsync(Guid id)
    {
        var item = await _dbContext.PlanItems.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<PlanItemsDto>.Fail(404, "The plan item was not found.");
        }

        return ResponseData<PlanItemsDto>.Success(new PlanItemsDto
        {
            Id = item.Id,
            PlanId = item.PlanId,
            Name = item.Name,
            Content = item.Content,
            Sort = item.Sort,
            Status = item.Status,
            CreationTime = item.CreationTime
        });
    }

    /// <summary>
    /// Filters are optional and combine with AND: plan, name substring and status; a null, empty or
    /// whitespace Name adds no filter.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<PlanItemsPageResponseDto>>> GetPageAsync(PlanItemsPageRequestDto input)
    {
        var query = _dbContext.PlanItems.AsQueryable();
        if (input.PlanId.HasValue)
        {
            query = query.Where(x => x.PlanId == input.PlanId);
        }

        if (!string.IsNullOrWhiteSpace(input.Name))
        {
            query = query.Where(x => x.Name.Contains(input.Name));
        }

        if (input.Status.HasValue)
        {
            query = query.Where(x => x.Status == input.Status);
        }

        // TotalCount is taken before paging, so it counts every matching item, not just the page
        // returned.
        var totalCount = await query.CountAsync().ConfigureAwait(false);
        // Items sort by Sort, then CreationTime; with SkipCount 0 and MaxResultCount 10 the first
        // ten come back. HasExam becomes an EXISTS subquery against Exams for each row.
        var items = await query.OrderBy(x => x.Sort).ThenBy(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new PlanItemsPageResponseDto
            {
                Id = x.Id,
                PlanId = x.PlanId,
                Name = x.Name,
                Sort = x.Sort,
                Status = x.Status,
                HasExam = _dbContext.Exams.Any(e => e.PlanItemId == x.Id)
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<PlanItemsPageResponseDto>>.Success(new PagedResultDto<PlanItemsPageResponseDto>(totalCount, items));
    }

    /// <summary>
    /// Fails with 404 before creating anything if input.PlanId names no plan; a new item starts as
    /// Status.Enable with local server time.
    /// </summary>
    public async Task<ResponseData<PlanItemsCreateResponseDto>> InsertAsync(PlanItemsCreateDto input)
    {
        if (!await _dbContext.Plans.AnyAsync(x => x.Id == input.PlanId).ConfigureAwait(false))
        {
            return ResponseData<PlanItemsCreateResponseDto>.Fail(404, "The plan was not found.");
        }

        var item = new PlanItems
        {
            Id = Guid.NewGuid(),
            PlanId = input.PlanId,
            Name = input.Name,
            Content = input.Content,
            Sort = input.Sort,
            Status = Status.Enable,
            CreationTime = DateTime.Now
        };
        _dbContext.PlanItems.Add(item);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanItemsCreateResponseDto>.Success(new PlanItemsCreateResponseDto { Id = item.Id });
    }

    /// <summary>
    /// Overwrites Name, Content and Sort; PlanId, Status and CreationTime are left alone, so an
    /// item cannot be moved to another plan here.
    /// </summary>
    public async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateAsync(Guid id, PlanItemsUpdateDto input)
    {
        var item = await _dbContext.PlanItems.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<PlanItemsUpdateResponseDto>.Fail(404, "The plan item was not found.");
        }

        item.Name = input.Name;
        item.Content = input.Content;
        item.Sort = input.Sort;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanItemsUpdateResponseDto>.Success(new PlanItemsUpdateResponseDto { Id = item.Id });
    }

    /// <summary>
    /// Sets the status as given, with no check on the current value.
    /// </summary>
    public async Task<ResponseData<PlanItemsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status)
    {
        var item = await _dbContext.PlanItems.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<PlanItemsUpdateResponseDto>.Fail(404, "The plan item was not found.");
        }

        item.Status = status;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanItemsUpdateResponseDto>.Success(new PlanItemsUpdateResponseDto { Id = item.Id });
    }

    /// <summary>
    /// An unknown id gives 404 and nothing is removed; otherwise the response echoes the requested
    /// id.
    /// </summary>
    public async Task<ResponseData<PlanItemsDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var item = await _dbContext.PlanItems.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<PlanItemsDeleteResponseDto>.Fail(404, "The plan item was not found.");
        }

        // The database cascades the delete to the item's exam and its questions.
        _dbContext.PlanItems.Remove(item);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanItemsDeleteResponseDto>.Success(new PlanItemsDeleteResponseDto { Id = id });
    }
}
