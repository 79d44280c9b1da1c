/*
 * Runs the admin plan routes over one MCNDbContext. Single-row methods load the plan by id, return
 * Fail(404) when it is missing, change it and save. Inserts first check that the parent album
 * exists, and the listing filters, orders and pages plans and counts each plan's items.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Serves the admin plan routes over Plans.
/// </summary>
public class PlansAdminAppService : IPlansAdminAppService, ITransientDependency
{
    /// <summary>
    /// Shared by all methods; each write method saves its own changes before returning.
    /// </summary>
    private readonly MCNDbContext _dbContext;

    public PlansAdminAppService(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Returns the stored row with its CreationTime, which the paged listing leaves out.
    /// </summary>
    public async Task<ResponseData<PlansDto>> GetAsync(Guid id)
    {
        var plan = await _dbContext.Plans.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (plan == null)
        {
            return ResponseData<PlansDto>.Fail(404, "The plan was not found.");
        }

        return ResponseData<PlansDto>.Success(new PlansDto
        {
            Id = plan.Id,
            PlanAlbumId = plan.PlanAlbumId,
            Name = plan.Name,
            Sort = plan.Sort,
            Status = plan.Status,
            CreationTime = plan.CreationTime
        });
    }

    /// <summary>
    /// Filters are optional and combine with AND: album, name substring and status; a null, empty
    /// or whitespace Name adds no filter.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<PlansPageResponseDto>>> GetPageAsync(PlansPageRequestDto input)
    {
        var query = _dbContext.Plans.AsQueryable();
        if (input.PlanAlbumId.HasValue)
        {
            query = query.Where(x => x.PlanAlbumId == input.PlanAlbumId);
        }

        if (!string.IsNullOrWhiteSpace(input.Name))
        {
            query = query.Where(x => x.Name.Contains(input.Name));
        }

        if (input.Status.HasValue)
        {
            query = query.Where(x => x.Status == input.Status);
        }

        // Counted before paging, so TotalCount is every matching plan, not only the page.
        var totalCount = await query.CountAsync().ConfigureAwait(false);
        // Plans sort by Sort, then CreationTime, so equal Sort values keep creation order;
        // SkipCount 10 and MaxResultCount 5 give the 11th to 15th plans. ItemCount is a per-row
        // count subquery over PlanItems.
        var items = await query.OrderBy(x => x.Sort).ThenBy(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new PlansPageResponseDto
            {
                Id = x.Id,
                PlanAlbumId = x.PlanAlbumId,
                Name = x.Name,
                Sort = x.Sort,
                Status = x.Status,
                ItemCount = _dbContext.PlanItems.Count(i => i.PlanId == x.Id)
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<PlansPageResponseDto>>.Success(new PagedResultDto<PlansPageResponseDto>(totalCount, items));
    }

    /// <summary>
    /// Returns 404 before creating anything if input.PlanAlbumId names no album; a new plan starts
    /// as Status.Enable with local server time.
    /// </summary>
    public async Task<ResponseData<PlansCreateResponseDto>> InsertAsync(PlansCreateDto input)
    {
        if (!await _dbContext.PlanAlbums.AnyAsync(x => x.Id == input.PlanAlbumId).ConfigureAwait(false))
        {
            return ResponseData<PlansCreateResponseDto>.Fail(404, "The plan album was not found.");
        }

        var plan = new Plans
        {
            Id = Guid.NewGuid(),
            PlanAlbumId = input.PlanAlbumId,
            Name = input.Name,
            Sort = input.Sort,
            Status = Status.Enable,
            CreationTime = DateTime.Now
        };
        _dbContext.Plans.Add(plan);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlansCreateResponseDto>.Success(new PlansCreateResponseDto { Id = plan.Id });
    }

    /// <summary>
    /// Overwrites only Name and Sort; the album, Status and CreationTime stay, so a plan cannot
    /// move to another album here.
    /// </summary>
    public async Task<ResponseData<PlansUpdateResponseDto>> UpdateAsync(Guid id, PlansUpdateDto input)
    {
        var plan = await _dbContext.Plans.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (plan == null)
        {
            return ResponseData<PlansUpdateResponseDto>.Fail(404, "The plan was not found.");
        }

        plan.Name = input.Name;
        plan.Sort = input.Sort;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlansUpdateResponseDto>.Success(new PlansUpdateResponseDto { Id = plan.Id });
    }

    /// <summary>
    /// Sets the status as given, with no check on the current value.
    /// </summary>
    public async Task<ResponseData<PlansUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status)
    {
        var plan = await _dbContext.Plans.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (plan == null)
        {
            return ResponseData<PlansUpdateResponseDto>.Fail(404, "The plan was not found.");
        }

        plan.Status = status;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlansUpdateResponseDto>.Success(new PlansUpdateResponseDto { Id = plan.Id });
    }

    /// <summary>
    /// An unknown id gives 404 and nothing is removed; otherwise the response echoes the requested
    /// id.
    /// </summary>
    public async Task<ResponseData<PlansDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var plan = await _dbContext.Plans.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (plan == null)
        {
            return ResponseData<PlansDeleteResponseDto>.Fail(404, "The plan was not found.");
        }

        // The database cascades the delete to the plan's items, exams and questions.
        _dbContext.Plans.Remove(plan);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlansDeleteResponseDto>.Success(new PlansDeleteResponseDto { Id = id });
    }
}
