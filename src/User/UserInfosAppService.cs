/*
 * Implements the admin, teacher and app user contracts over the UserInfos set of one MCNDbContext.
 * Reads go through FilterUsers, which narrows by user type, name text and school, or
 * FindStudentAsync, which loads one record only if it is a student; the page and single reads are
 * generic, so admin and teacher DTO subclasses share one query. App routes act on the signed-in
 * user's id from ICurrentUser, while admin and teacher routes take an id. Updates change the
 * tracked entity and then call SaveChangesAsync; a missing student answers code 404 through
 * ResponseData.Fail rather than an exception.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.User.Admin.Dtos;
using QuaviNia.XTime.MCN.User.App.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace QuaviNia.XTime.MCN.User;

/// <summary>
/// Serves the admin, teacher and app user routes over UserInfos.
/// </summary>
[ExposeServices(typeof(IUserInfosAppService), typeof(IUsersAdminAppService), typeof(IUsersAppService), typeof(IUsersTeacherAppService))]
public class UserInfosAppService : IUserInfosAppService, IUsersTeacherAppService, ITransientDependency
{
    /// <summary>
    /// The update methods change tracked UserInfos entities on this context and then save them
    /// through it.
    /// </summary>
    private readonly MCNDbContext _dbContext;
    /// <summary>
    /// Source of the signed-in user's id for the app routes; a null id matches no student and gives
    /// 404.
    /// </summary>
    private readonly ICurrentUser _currentUser;

    public UserInfosAppService(MCNDbContext dbContext, ICurrentUser currentUser)
    {
        _dbContext = dbContext;
        _currentUser = currentUser;
    }

    /// <summary>
    /// The public members answer IUsersAdminAppService; the teacher versions of these two reads are
    /// explicit interface implementations further down.
    /// </summary>
    public Task<ResponseData<PagedResultDto<StudentPageResponseDto>>> GetStudentPageAsync(StudentPageRequestDto input)
    {
        return GetStudentPageAsync<StudentPageResponseDto>(input);
    }

    public Task<ResponseData<StudentResponseDto>> GetStudentAsync(Guid id)
    {
        return GetStudentAsync<StudentResponseDto>(id);
    }

    /// <summary>
    /// Overwrites only Status and SchoolId, both taken straight from input, so a null SchoolId
    /// clears the school; every other field keeps its stored value.
    /// </summary>
    public async Task<ResponseData<UpdateStudentResponseDto>> UpdateStudentAsync(Guid id, UpdateStudentRequestDto input)
    {
        var student = await FindStudentAsync(id).ConfigureAwait(false);
        if (student == null)
        {
            return ResponseData<UpdateStudentResponseDto>.Fail(404, "The student was not found.");
        }

        student.Status = input.Status;
        student.SchoolId = input.SchoolId;
        // Saves every pending change on the context, not only this entity.
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<UpdateStudentResponseDto>.Success(new UpdateStudentResponseDto { Id = student.Id });
    }

    /// <summary>
    /// The teacher request subclass is passed as its admin base type, and T chooses the teacher row
    /// type so the result matches IUsersTeacherAppService.
    /// </summary>
    Task<ResponseData<PagedResultDto<Teacher.Dtos.StudentPageResponseDto>>> IUsersTeacherAppService.GetStudentPageAsync(Teacher.Dtos.StudentPageRequestDto input)
    {
        return GetStudentPageAsync<Teacher.Dtos.StudentPageResponseDto>(input);
    }

    /// <summary>
    /// Must be explicit: the admin GetStudentAsync(Guid) has the same parameters and differs only
    /// in return type, which C# cannot overload on.
    /// </summary>
    Task<ResponseData<Teacher.Dtos.StudentResponseDto>> IUsersTeacherAppService.GetStudentAsync(Guid id)
    {
        return GetStudentAsync<Teacher.Dtos.StudentResponseDto>(id);
    }

    /// <summary>
    /// Counts before paging, so TotalCount covers every match: 25 matching teachers with SkipCount
    /// 20 and MaxResultCount 10 give TotalCount 25 and 5 items, newest CreationTime first.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<TeacherPageResponseDto>>> GetTeacherPageAsync(TeacherPageRequestDto input)
    {
        var query = FilterUsers(UserType.Teacher, input.Name, input.SchoolId);
        var totalCount = await query.CountAsync().ConfigureAwait(false);
        // Ordering comes before Skip and Take so each page is a slice of the newest-first list;
        // the projection is part of the query, so only the four listed columns are read.
        var items = await query.OrderByDescending(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new TeacherPageResponseDto { Id = x.Id, Name = x.Name, PhoneNumber = x.PhoneNumber, SchoolId = x.SchoolId })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<TeacherPageResponseDto>>.Success(new PagedResultDto<TeacherPageResponseDto>(totalCount, items));
    }

    /// <summary>
    /// The id comes from ICurrentUser, never from the request, and a teacher's or admin's id finds
    /// nothing, because FindStudentAsync also requires UserType.Student.
    /// </summary>
    public async Task<ResponseData<StudentAppResponseDto>> GetStudentAsync()
    {
        var student = await FindStudentAsync(_currentUser.Id).ConfigureAwait(false);
        if (student == null)
        {
            return ResponseData<StudentAppResponseDto>.Fail(404, "The student was not found.");
        }

        return ResponseData<StudentAppResponseDto>.Success(new StudentAppResponseDto
        {
            Id = student.Id,
            UserName = student.UserName,
            Name = student.Name,
            PhoneNumber = student.PhoneNumber,
            SchoolId = student.SchoolId,
            Grade = student.Grade,
            CourseStatus = student.CourseStatus
        });
    }

    /// <summary>
    /// Same lookup as GetStudentAsync; unlike the admin update it sets CourseStatus rather than
    /// Status, leaving Status to the admin route.
    /// </summary>
    public async Task<ResponseData<UpdateStudentAppResponseDto>> UpdateStudentAppAsync(UpdateStudentAppRequestDto input)
    {
        var student = await FindStudentAsync(_currentUser.Id).ConfigureAwait(false);
        if (student == null)
        {
            return ResponseData<UpdateStudentAppResponseDto>.Fail(404, "The student was not found.");
        }

        student.CourseStatus = input.CourseStatus;
        student.SchoolId = input.SchoolId;
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);
        return ResponseData<UpdateStudentAppResponseDto>.Success(new UpdateStudentAppResponseDto { Id = student.Id });
    }

    /// <summary>
    /// The users of one type whose name or user name contains name, of one school when given.
    /// </summary>
    private IQueryable<UserInfos> FilterUsers(UserType userType, string name, Guid? schoolId)
    {
        // Builds a composable query and runs nothing, so callers can add filters, count it and
        // page it.
        var query = _dbContext.UserInfos.Where(x => x.UserType == userType);
        // A blank or whitespace name adds no filter, so every user of the type matches.
        if (!string.IsNullOrWhiteSpace(name))
        {
            // Contains becomes a substring match in the database, so whether case matters depends
            // on the database collation.
            query = query.Where(x => x.Name.Contains(name) || x.UserName.Contains(name));
        }

        if (schoolId.HasValue)
        {
            // Users with no school never match once a school id is given.
            query = query.Where(x => x.SchoolId == schoolId);
        }

        return query;
    }

    /// <summary>
    /// Takes Guid? so the current user's possibly null id passes through unchanged; a null id, or a
    /// row of another user type, gives null, and callers answer both with 404.
    /// </summary>
    private Task<UserInfos> FindStudentAsync(Guid? id)
    {
        return _dbContext.UserInfos.FirstOrDefaultAsync(x => x.Id == id && x.UserType == UserType.Student);
    }

    /// <summary>
    /// T must derive from the admin row type and have a parameterless constructor, so the object
    /// initializer inside Select can build it; the teacher subclass adds no members, so both fill
    /// the same way.
    /// </summary>
    private async Task<ResponseData<PagedResultDto<T>>> GetStudentPageAsync<T>(StudentPageRequestDto input)
        where T : StudentPageResponseDto, new()
    {
        var query = FilterUsers(UserType.Student, input.Name, input.SchoolId);
        // Status is the only filter beyond FilterUsers; when it is absent, students of every
        // status are listed.
        if (input.Status.HasValue)
        {
            query = query.Where(x => x.Status == input.Status);
        }

        var totalCount = await query.CountAsync().ConfigureAwait(false);
        var items = await query.OrderByDescending(x => x.CreationTime).Skip(input.SkipCount).Take(input.MaxResultCount)
            .Select(x => new T
            {
                Id = x.Id,
                UserName = x.UserName,
                Name = x.Name,
                PhoneNumber = x.PhoneNumber,
                SchoolId = x.SchoolId,
                Grade = x.Grade,
                Status = x.Status,
                CreationTime = x.CreationTime
            })
            .ToListAsync().ConfigureAwait(false);
        return ResponseData<PagedResultDto<T>>.Success(new PagedResultDto<T>(totalCount, items));
    }

    /// <summary>
    /// Same lookup and 404 as the other reads; this single read also fills CourseStatus.
    /// </summary>
    private async Task<ResponseData<T>> GetStudentAsync<T>(Guid id)
        where T : StudentResponseDto, new()
    {
        var student = await FindStudentAsync(id).ConfigureAwait(false);
        if (student == null)
        {
            return ResponseData<T>.Fail(404, "The student was not found.");
        }

        return ResponseData<T>.Success(new T
        {
            Id = student.Id,
            UserName = student.UserName,
            Name = student.Name,
            PhoneNumber = student.PhoneNumber,
            SchoolId = student.SchoolId,
            Grade = student.Grade,
            Status = student.Status,
            CreationTime = student.CreationTime,
            CourseStatus = student.CourseStatus
        });
    }
}
