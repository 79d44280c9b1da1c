/*
 * Lists and opens the albums assigned to the signed-in student. Every query is filtered by
 * ICurrentUser.Id, so a caller reaches only their own assignments. GetPageAsync pages the
 * assignments joined to their albums, newest first, with plan counts for each assignment.
 * GetUserPlanAsync takes an album id, checks that the caller holds it, and fills the album's plans
 * through UserPlanManager.GetPlansAsync.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.App.Dtos;
using QuaviNia.XTime.MCN.Plan.Dtos.App;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The albums assigned to the signed-in student.
/// </summary>
public class UserPlanAlbumsAppService : IUserPlanAlbumsAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;
    private readonly ICurrentUser _currentUser;
    private readonly UserPlanManager _userPlanManager;

    public UserPlanAlbumsAppService(MCNDbContext dbContext, ICurrentUser currentUser, UserPlanManager userPlanManager)
    {
        _dbContext = dbContext;
        _currentUser = currentUser;
        _userPlanManager = userPlanManager;
    }

    public async Task<ResponseData<PagedResultDto<UserPlanAlbumsPageResponseDto>>> GetPageAsync(UserPlanAlbumsPageRequestDto input)
    {
        // This is an inner join, so an assignment whose album row is gone does not appear.
        var query = from userPlanAlbum in _dbContext.UserPlanAlbums
                    where userPlanAlbum.UserId == _currentUser.Id
                    join planAlbum in _dbContext.PlanAlbums on userPlanAlbum.PlanAlbumId equals planAlbum.Id
                    select new { userPlanAlbum, planAlbum };
        // A null or whitespace Name means no filter; otherwise the album name must contain it as a
        // substring.
        if (!string.IsNullOrWhiteSpace(input.Name))
        {
            query = query.Where(x => x.planAlbum.Name.Contains(input.Name));
        }

        // The count runs on the filtered query before paging, so totalCount is every match, not
        // the page size.
        var totalCount = await query.CountAsync().ConfigureAwait(false);
        // Ordering comes before Skip and Take so each page is a slice of one order. For example,
        // SkipCount 20 with MaxResultCount 10 gives the 21st to 30th newest assignments. Both
        // counts are subqueries for each row, and the second counts only Completed plans.
        var items = await query.OrderByDescending(x => x.userPlanAlbum.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new UserPlanAlbumsPageResponseDto
            {
                Id = x.userPlanAlbum.Id,
                PlanAlbumId = x.planAlbum.Id,
                PlanAlbumName = x.planAlbum.Name,
                Grade = x.planAlbum.Grade,
                StartDate = x.userPlanAlbum.StartDate,
                PlanCount = _dbContext.UserPlans.Count(p => p.UserPlanAlbumId == x.userPlanAlbum.Id),
                CompletedPlanCount = _dbContext.UserPlans.Count(p => p.UserPlanAlbumId == x.userPlanAlbum.Id && p.Status == UserPlanStatus.Completed)
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<UserPlanAlbumsPageResponseDto>>.Success(new PagedResultDto<UserPlanAlbumsPageResponseDto>(totalCount, items));
    }

    public async Task<ResponseData<PlanAlbumsDto>> GetUserPlanAsync(Guid id)
    {
        // id is the PlanAlbumId, not the assignment Id that GetPageAsync returns.
        var userPlanAlbum = await _dbContext.UserPlanAlbums
            .FirstOrDefaultAsync(x => x.UserId == _currentUser.Id && x.PlanAlbumId == id).ConfigureAwait(false);
        if (userPlanAlbum == null)
        {
            return ResponseData<PlanAlbumsDto>.Fail(404, "The album is not assigned to you.");
        }

        // FirstAsync throws, rather than returning 404, when the assignment exists but its album
        // row does not.
        var planAlbum = await _dbContext.PlanAlbums.FirstAsync(x => x.Id == id).ConfigureAwait(false);
        // Plans are limited to this assignment by UserPlanAlbumId and come ordered by PlanDate,
        // then plan Sort.
        return ResponseData<PlanAlbumsDto>.Success(new PlanAlbumsDto
        {
            Id = planAlbum.Id,
            Name = planAlbum.Name,
            Description = planAlbum.Description,
            Grade = planAlbum.Grade,
            Plans = await _userPlanManager.GetPlansAsync<UserTodayPlanResponseDto>(
                _dbContext.UserPlans.Where(x => x.UserPlanAlbumId == userPlanAlbum.Id)).ConfigureAwait(false)
        });
    }
}
