/*
 * Runs the plan-album routes for both admins and teachers over one MCNDbContext. Single-row
 * methods load the album by id, return Fail(404) when it is missing, change it and save. Both
 * listing routes share the private generic GetPageAsync, so filters, ordering and paging match and
 * only the DTO type differs. CopyAsync reads the album's tree level by level, gives each row a new
 * id and inserts it all in one save.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// Serves the admin and teacher plan-album routes over PlanAlbums.
/// </summary>
[ExposeServices(typeof(IPlanAlbumsAdminAppService), typeof(IPlanAlbumsTeacherAppService))]
public class PlanAlbumsAdminAppService : IPlanAlbumsAdminAppService, IPlanAlbumsTeacherAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;

    public PlanAlbumsAdminAppService(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<ResponseData<PlanAlbumsDto>> GetAsync(Guid id)
    {
        var album = await _dbContext.PlanAlbums.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (album == null)
        {
            return ResponseData<PlanAlbumsDto>.Fail(404, "The plan album was not found.");
        }

        return ResponseData<PlanAlbumsDto>.Success(new PlanAlbumsDto
        {
            Id = album.Id,
            Name = album.Name,
            Description = album.Description,
            Grade = album.Grade,
            Sort = album.Sort,
            Status = album.Status,
            CreationTime = album.CreationTime
        });
    }

    public Task<ResponseData<PagedResultDto<PlanAlbumsPageResponseDto>>> GetPageAsync(PlanAlbumsPageRequestDto input)
    {
        return GetPageAsync<PlanAlbumsPageResponseDto>(input);
    }

    /// <summary>
    /// Explicit implementation for the teacher interface: the teacher request DTO derives from the
    /// admin one, so it passes straight to the helper, which builds teacher response objects.
    /// </summary>
    Task<ResponseData<PagedResultDto<Teacher.Dtos.PlanAlbumsPageResponseDto>>> IPlanAlbumsTeacherAppService.GetPageAsync(Teacher.Dtos.PlanAlbumsPageRequestDto input)
    {
        return GetPageAsync<Teacher.Dtos.PlanAlbumsPageResponseDto>(input);
    }

    /// <summary>
    /// New albums always start as Status.Enable, stamped with local server time.
    /// </summary>
    public async Task<ResponseData<PlanAlbumsCreateResponseDto>> InsertAsync(PlanAlbumsCreateDto input)
    {
        var album = new PlanAlbums
        {
            Id = Guid.NewGuid(),
            Name = input.Name,
            Description = input.Description,
            Grade = input.Grade,
            Sort = input.Sort,
            Status = Status.Enable,
            CreationTime = DateTime.Now
        };
        _dbContext.PlanAlbums.Add(album);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanAlbumsCreateResponseDto>.Success(new PlanAlbumsCreateResponseDto { Id = album.Id });
    }

    /// <summary>
    /// Overwrites Name, Description, Grade and Sort; Status and CreationTime stay as they are.
    /// </summary>
    public async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateAsync(Guid id, PlanAlbumsUpdateDto input)
    {
        var album = await _dbContext.PlanAlbums.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (album == null)
        {
            return ResponseData<PlanAlbumsUpdateResponseDto>.Fail(404, "The plan album was not found.");
        }

        album.Name = input.Name;
        album.Description = input.Description;
        album.Grade = input.Grade;
        album.Sort = input.Sort;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanAlbumsUpdateResponseDto>.Success(new PlanAlbumsUpdateResponseDto { Id = album.Id });
    }

    /// <summary>
    /// Stores the given status as is; no check of the current status is made.
    /// </summary>
    public async Task<ResponseData<PlanAlbumsUpdateResponseDto>> UpdateStatusAsync(Guid id, Status status)
    {
        var album = await _dbContext.PlanAlbums.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (album == null)
        {
            return ResponseData<PlanAlbumsUpdateResponseDto>.Fail(404, "The plan album was not found.");
        }

        album.Status = status;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanAlbumsUpdateResponseDto>.Success(new PlanAlbumsUpdateResponseDto { Id = album.Id });
    }

    public async Task<ResponseData<PlanAlbumsDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var album = await _dbContext.PlanAlbums.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (album == null)
        {
            return ResponseData<PlanAlbumsDeleteResponseDto>.Fail(404, "The plan album was not found.");
        }

        // The database cascades the delete to the album's plans, items, exams and questions.
        _dbContext.PlanAlbums.Remove(album);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanAlbumsDeleteResponseDto>.Success(new PlanAlbumsDeleteResponseDto { Id = id });
    }

    /// <summary>
    /// Copies every row under the album regardless of Status; only the album gets a new
    /// CreationTime, while the copied plans, items, exams and questions keep theirs.
    /// </summary>
    public async Task<ResponseData<PlanAlbumsCreateResponseDto>> CopyAsync(Guid id)
    {
        // AsNoTracking matters here: the loaded instances are not tracked, so their keys can be
        // rewritten and Add then inserts them as new rows while the source rows stay untouched.
        var album = await _dbContext.PlanAlbums.AsNoTracking().FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
        if (album == null)
        {
            return ResponseData<PlanAlbumsCreateResponseDto>.Fail(404, "The plan album was not found.");
        }

        // Each level is fetched by the ids of the level above; Contains on the id list becomes an
        // IN query, and an empty list simply yields no rows.
        var plans = await _dbContext.Plans.AsNoTracking().Where(x => x.PlanAlbumId == id).ToListAsync().ConfigureAwait(false);
        var planIds = plans.Select(x => x.Id).ToList();
        var items = await _dbContext.PlanItems.AsNoTracking().Where(x => planIds.Contains(x.PlanId)).ToListAsync().ConfigureAwait(false);
        var itemIds = items.Select(x => x.Id).ToList();
        var exams = await _dbContext.Exams.AsNoTracking().Where(x => itemIds.Contains(x.PlanItemId)).ToListAsync().ConfigureAwait(false);
        var examIds = exams.Select(x => x.Id).ToList();
        var questions = await _dbContext.ExamQuestions.AsNoTracking().Where(x => examIds.Contains(x.ExamId)).ToListAsync().ConfigureAwait(false);

        // The untracked rows get new ids, their children point at the new parents, and all are added as new rows.
        var newIds = new Dictionary<Guid, Guid>();
        // Makes a new id and records old to new in newIds, so children find their parent's new id
        // by the old one; parents must be renamed first: plan P1 becomes P9, then an item with
        // PlanId P1 gets newIds[P1], which is P9.
        Guid NewId(Guid oldId) => newIds[oldId] = Guid.NewGuid();
        album.Id = NewId(album.Id);
        album.Name += " (copy)";
        album.CreationTime = DateTime.Now;
        foreach (var plan in plans)
        {
            plan.Id = NewId(plan.Id);
            plan.PlanAlbumId = album.Id;
        }

        foreach (var item in items)
        {
            item.Id = NewId(item.Id);
            // The lookup always hits, since each item was loaded because its PlanId is among the
            // renamed plans.
            item.PlanId = newIds[item.PlanId];
        }

        foreach (var exam in exams)
        {
            exam.Id = NewId(exam.Id);
            exam.PlanItemId = newIds[exam.PlanItemId];
        }

        foreach (var question in questions)
        {
            question.Id = Guid.NewGuid();
            question.ExamId = newIds[question.ExamId];
        }

        // All five sets are added and then written by one SaveChangesAsync call.
        _dbContext.PlanAlbums.Add(album);
        _dbContext.Plans.AddRange(plans);
        _dbContext.PlanItems.AddRange(items);
        _dbContext.Exams.AddRange(exams);
        _dbContext.ExamQuestions.AddRange(questions);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<PlanAlbumsCreateResponseDto>.Success(new PlanAlbumsCreateResponseDto { Id = album.Id });
    }

    /// <summary>
    /// Filters by name substring, grade and status, counts the filtered rows, then orders by Sort
    /// and CreationTime and takes one page. The T constraint lets both the admin and teacher
    /// response types be built in the same projection.
    /// </summary>
    private async Task<ResponseData<PagedResultDto<T>>> GetPageAsync<T>(PlanAlbumsPageRequestDto input)
        where T : PlanAlbumsPageResponseDto, new()
    {
        var query = _dbContext.PlanAlbums.AsQueryable();
        // A null, empty or whitespace Name applies no name filter.
        if (!string.IsNullOrWhiteSpace(input.Name))
        {
            query = query.Where(x => x.Name.Contains(input.Name));
        }

        if (input.Grade.HasValue)
        {
            query = query.Where(x => x.Grade == input.Grade);
        }

        if (input.Status.HasValue)
        {
            query = query.Where(x => x.Status == input.Status);
        }

        // The count is taken before Skip and Take, so TotalCount covers every matching album, not
        // just the page.
        var totalCount = await query.CountAsync().ConfigureAwait(false);
        // With SkipCount 20 and MaxResultCount 10 this returns the 21st to 30th albums; PlanCount
        // is a correlated count of each album's plans, computed in the same query.
        var items = await query.OrderBy(x => x.Sort).ThenBy(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new T
            {
                Id = x.Id,
                Name = x.Name,
                Grade = x.Grade,
                Sort = x.Sort,
                Status = x.Status,
                PlanCount = _dbContext.Plans.Count(p => p.PlanAlbumId == x.Id),
                CreationTime = x.CreationTime
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<T>>.Success(new PagedResultDto<T>(totalCount, items));
    }
}
