/*
 * Self-registers a student by checking that the user name is free, then building a UserInfos row
 * with a hashed password. The row is saved with one SaveChangesAsync, so nothing is written when
 * the name is refused.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.User.App.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.MCN.User;

public class AccountAppService : IAccountAppService, ITransientDependency
{
    private readonly MCNDbContext _dbContext;
    private readonly IPasswordHasher<UserInfos> _passwordHasher;

    public AccountAppService(MCNDbContext dbContext, IPasswordHasher<UserInfos> passwordHasher)
    {
        _dbContext = dbContext;
        _passwordHasher = passwordHasher;
    }

    /// <summary>
    /// Registers an enabled student; a taken user name is refused.
    /// </summary>
    public async Task<ResponseData<RegisterStudentResponseDto>> RegisterStudentAsync(RegisterStudentRequestDto input)
    {
        // The name is compared as stored in the database. A taken name returns code 400 before any
        // row is built.
        if (await _dbContext.UserInfos.AnyAsync(x => x.UserName == input.UserName).ConfigureAwait(false))
        {
            return ResponseData<RegisterStudentResponseDto>.Fail(400, "The user name is taken.");
        }

        // UserType is fixed to Student, which AssignAsync requires before it gives a user an
        // album. Status and CourseStatus both start enabled.
        var user = new UserInfos
        {
            Id = Guid.NewGuid(),
            UserName = input.UserName,
            Name = input.Name,
            PhoneNumber = input.PhoneNumber,
            SchoolId = input.SchoolId,
            Grade = input.Grade,
            UserType = UserType.Student,
            Status = Status.Enable,
            CourseStatus = Status.Enable,
            CreationTime = DateTime.Now
        };
        // The hash is computed once the user object exists, because the hasher receives that
        // instance. Only the hash is stored, never the raw password.
        user.PasswordHash = _passwordHasher.HashPassword(user, input.Password);
        _dbContext.UserInfos.Add(user);
        await _dbContext.SaveChangesAsync().ConfigureAwait(false);

        return ResponseData<RegisterStudentResponseDto>.Success(new RegisterStudentResponseDto { Id = user.Id, UserName = user.UserName });
    }
}
