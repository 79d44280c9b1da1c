using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.Plan.Admin.Dtos;
using QuaviNia.XTime.MCN.User;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.Plan;

/// <summary>
/// The rules of a user's plans that the admin, teacher and app services share: assigning an album,
/// the plan lists, the item details and the item status with its roll-up to the plan.
/// </summary>
public class UserPlanManager : ITransientDependency
{
    private readonly MCNDbContext _dbContext;

    public UserPlanManager(MCNDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Gives each listed student who does not hold the album a copy of its enabled plans, one a day
    /// from the start date, with their enabled items.
    /// </summary>
    public async Task<ResponseData<T>> AssignAsync<T>(UserPlanAlbumsCreateRequestDto input)
        where T : UserPlanAlbumsCreateResponseDto, new()
    {
        if (!await _dbContext.PlanAlbums.AnyAsync(x => x.Id == input.PlanAlbumId).ConfigureAwait(false))
        {
            return ResponseData<T>.Fail(404, "The album was not found.");
        }

        var plans = await _dbContext.Plans.Where(x => x.PlanAlbumId == input.PlanAlbumId && x.Status == Status.Enable)
            .OrderBy(x => x.Sort).ThenBy(x => x.CreationTime).ToListAsync().ConfigureAwait(false);
        var planIds = plans.Select(x => x.Id).ToList();
        var items = await _dbContext.PlanItems.Where(x => planIds.Contains(x.PlanId) && x.Status == Status.Enable)
            .OrderBy(x => x.Sort).ThenBy(x => x.CreationTime).ToListAsync().ConfigureAwait(false);
        var userIds = await _dbContext.UserInfos
            .Where(x => input.UserIds.Contains(x.Id) && x.UserType == UserType.Student)
            .Where(x => !_dbContext.UserPlanAlbums.Any(a => a.UserId == x.Id && a.PlanAlbumId == input.PlanAlbumId))
            .Select(x => x.Id).ToListAsync().ConfigureAwait(false);
        var startDate = (input.StartDate ?? DateTime.Today).Date;

        var result = new T();
        foreach (var userId in userIds)
        {
            var userPlanAlbum = new UserPlanAlbums
            {
                Id = Guid.NewGuid(), UserId = userId, PlanAlbumId = input.PlanAlbumId, StartDate = startDate, CreationTime = DateTime.Now
            };
            _dbContext.UserPlanAlbums.Add(userPlanAlbum);
            result.Ids.Add(userPlanAlbum.Id);
            for (var i = 0; i < plans.Count; i++)
            {
                var userPlan = new UserPlans
                {
                    Id = Guid.NewGuid(), UserId = userId, UserPlanAlbumId = userPlanAlbum.Id, PlanId = plans[i].Id,
                    PlanDate = startDate.AddDays(i), Status = UserPlanStatus.NotStarted
                };
                _dbContext.UserPlans.Add(userPlan);
                _dbContext.UserPlanItems.AddRange(items.Where(x => x.PlanId == userPlan.PlanId).Select(x => new UserPlanItems
                {
                    Id = Guid.NewGuid(), UserId = userId, UserPlanId = userPlan.Id, PlanItemId = x.Id, Status = UserPlanStatus.NotStarted
                }));
            }
        }

        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<T>.Success(result);
    }

    /// <summary>
    /// The user's plans due on or before the date (today when empty) that are not completed.
    /// </summary>
    public Task<List<T>> GetInProgressPlansAsync<T>(Guid? userId, DateTime? date)
        where T : UserTodayPlanResponseDto, new()
    {
        var day = (date ?? DateTime.Today).Date;
        return GetPlansAsync<T>(_dbContext.UserPlans
            .Where(x => x.UserId == userId && x.PlanDate <= day && x.Status != UserPlanStatus.Completed));
    }

    /// <summary>
    /// The user's plans, of one album when given, with the count of the completed ones.
    /// </summary>
    public async Task<T> GetPlanListAsync<T>(Guid? userId, Guid? planAlbumId)
        where T : UserPlanResponseDto, new()
    {
        var items = await GetPlansAsync<UserTodayPlanResponseDto>(_dbContext.UserPlans
            .Where(x => x.UserId == userId)
            .Where(x => planAlbumId == null
                        || _dbContext.UserPlanAlbums.Any(a => a.Id == x.UserPlanAlbumId && a.PlanAlbumId == planAlbumId)))
            .ConfigureAwait(false);
        return new T { Items = items, CompletedCount = items.Count(x => x.Status == UserPlanStatus.Completed) };
    }

    /// <summary>
    /// The given plans, by PlanDate, with their plan, album and items.
    /// </summary>
    public Task<List<T>> GetPlansAsync<T>(IQueryable<UserPlans> userPlans)
        where T : UserTodayPlanResponseDto, new()
    {
        return (from userPlan in userPlans
                join plan in _dbContext.Plans on userPlan.PlanId equals plan.Id
                join userPlanAlbum in _dbContext.UserPlanAlbums on userPlan.UserPlanAlbumId equals userPlanAlbum.Id
                join planAlbum in _dbContext.PlanAlbums on userPlanAlbum.PlanAlbumId equals planAlbum.Id
                orderby userPlan.PlanDate, plan.Sort
                select new T
                {
                    UserPlanId = userPlan.Id,
                    PlanId = plan.Id,
                    PlanName = plan.Name,
                    PlanAlbumId = planAlbum.Id,
                    PlanAlbumName = planAlbum.Name,
                    PlanDate = userPlan.PlanDate,
                    Status = userPlan.Status,
                    Items = (from userPlanItem in _dbContext.UserPlanItems
                             where userPlanItem.UserPlanId == userPlan.Id
                             join planItem in _dbContext.PlanItems on userPlanItem.PlanItemId equals planItem.Id
                             orderby planItem.Sort
                             select new UserPlanItemDto
                             {
                                 UserPlanItemId = userPlanItem.Id,
                                 PlanItemId = planItem.Id,
                                 Name = planItem.Name,
                                 Status = userPlanItem.Status
                             }).ToList()
                }).ToListAsync();
    }

    /// <summary>
    /// A user plan item with its plan item and the plan item's exam (null when it has none); the
    /// item is null when it is not found, or when a user is given and the item is not that user's.
    /// </summary>
    public async Task<(UserPlanItems Item, PlanItems PlanItem, Exams Exam)> FindItemAsync(Guid userPlanItemId, Guid? userId = null)
    {
        var row = await (from userPlanItem in _dbContext.UserPlanItems
                         where userPlanItem.Id == userPlanItemId && (userId == null || userPlanItem.UserId == userId)
                         join planItem in _dbContext.PlanItems on userPlanItem.PlanItemId equals planItem.Id
                         join exam in _dbContext.Exams on planItem.Id equals exam.PlanItemId into exams
                         from exam in exams.DefaultIfEmpty()
                         select new { userPlanItem, planItem, exam }).FirstOrDefaultAsync().ConfigureAwait(false);
        return (row?.userPlanItem, row?.planItem, row?.exam);
    }

    /// <summary>
    /// A user plan item with the score of its latest answer sheet.
    /// </summary>
    public async Task<ResponseData<T>> GetItemInfoAsync<T>(Guid userPlanItemId)
        where T : UserPlanItemInfoTeacherResponseDto, new()
    {
        var (item, planItem, exam) = await FindItemAsync(userPlanItemId).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<T>.Fail(404, "The plan item was not found.");
        }

        return ResponseData<T>.Success(new T
        {
            UserPlanItemId = item.Id,
            PlanItemId = planItem.Id,
            Name = planItem.Name,
            Content = planItem.Content,
            Status = item.Status,
            CompletionTime = item.CompletionTime,
            ExamId = exam?.Id,
            LastScore = await _dbContext.UserExamHistories.Where(x => x.UserPlanItemId == item.Id)
                .OrderByDescending(x => x.CreationTime).Select(x => (int?)x.Score).FirstOrDefaultAsync().ConfigureAwait(false)
        });
    }

    /// <summary>
    /// Sets the status of a user plan item (of the given user only, when one is given); Completed
    /// sets its completion time. The plan becomes Completed when all its items are, InProgress when
    /// any has started, else NotStarted.
    /// </summary>
    public async Task<ResponseData<T>> UpdateItemStatusAsync<T>(Guid userPlanItemId, UserPlanStatus status, Guid? userId = null)
        where T : UserPlanItemStatusUpdateResponseDto, new()
    {
        var item = await _dbContext.UserPlanItems
            .FirstOrDefaultAsync(x => x.Id == userPlanItemId && (userId == null || x.UserId == userId)).ConfigureAwait(false);
        if (item == null)
        {
            return ResponseData<T>.Fail(404, "The plan item was not found.");
        }

        item.Status = status;
        if (status == UserPlanStatus.Completed)
        {
            item.CompletionTime = DateTime.Now;
        }

        var plan = await _dbContext.UserPlans.FirstAsync(x => x.Id == item.UserPlanId).ConfigureAwait(false);
        var statuses = await _dbContext.UserPlanItems.Where(x => x.UserPlanId == plan.Id && x.Id != item.Id)
            .Select(x => x.Status).ToListAsync().ConfigureAwait(false);
        statuses.Add(status);
        plan.Status = statuses.All(x => x == UserPlanStatus.Completed) ? UserPlanStatus.Completed
            : statuses.Any(x => x != UserPlanStatus.NotStarted) ? UserPlanStatus.InProgress
            : UserPlanStatus.NotStarted;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);

        return ResponseData<T>.Success(new T { Id = item.Id, Status = item.Status, PlanStatus = plan.Status });
    }
}
