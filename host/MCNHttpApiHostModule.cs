/*
 * Wires Basic sign-in and permission policies into the host, then creates the database and adds
 * the configured seed users at start-up. ConfigureServices makes BasicAuthenticationHandler the
 * default scheme and puts PermissionPolicyProvider in place as the policy provider.
 * OnApplicationInitialization resolves the context and hasher from its own scope. Each seed
 * password is hashed with the same IPasswordHasher<UserInfos> the sign-in handler verifies with,
 * so a seeded user can sign in with the plain password from configuration.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.User;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// The start of the MCN host: the HTTP API and the services, HTTP Basic sign-in against UserInfos,
/// the permission policies, and a database that is created and seeded at start.
/// </summary>
[DependsOn(
    typeof(MCNHttpApiModule),
    typeof(MCNApplicationModule))]
public class MCNHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Passing the scheme name to AddAuthentication makes it the default, so an [Authorize]
        // endpoint with no named scheme is checked by the Basic handler.
        context.Services.AddAuthentication(BasicAuthenticationHandler.SchemeName)
            .AddScheme<AuthenticationSchemeOptions, BasicAuthenticationHandler>(BasicAuthenticationHandler.SchemeName, null);
        context.Services.AddAuthorization();
        // A policy name not defined in AuthorizationOptions then becomes a check for a permission
        // claim with that name.
        context.Services.AddSingleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>();
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<MCNDbContext>();
        var passwordHasher = scope.ServiceProvider.GetRequiredService<IPasswordHasher<UserInfos>>();
        // EnsureCreated builds the schema from the model only when the database does not exist
        // yet; it does not alter an existing database.
        dbContext.Database.EnsureCreated();

        foreach (var seed in context.ServiceProvider.GetRequiredService<IConfiguration>().GetSection("SeedUsers").GetChildren())
        {
            // A user name already in the database is skipped, so a restart adds no duplicate and
            // does not apply a changed seed password or type to an existing user.
            if (dbContext.UserInfos.Any(x => x.UserName == seed["UserName"]))
            {
                continue;
            }

            var user = new UserInfos
            {
                Id = Guid.NewGuid(),
                UserName = seed["UserName"],
                Name = seed["Name"],
                UserType = seed.GetValue<UserType>("UserType"),
                Status = Status.Enable,
                CourseStatus = Status.Enable,
                CreationTime = DateTime.Now
            };
            // The user is built first because the hasher receives the user along with the
            // password.
            user.PasswordHash = passwordHasher.HashPassword(user, seed["Password"]);
            dbContext.UserInfos.Add(user);
        }

        // One save commits every seed added in the loop.
        dbContext.SaveChanges();
    }
}
