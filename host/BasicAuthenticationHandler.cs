// Sign-in stand-in: replaces the sign-in server with HTTP Basic credentials checked against UserInfos.
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.User;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// Signs a caller in with HTTP Basic: the user name and password are checked against UserInfos, a
/// disabled user is refused, and the claims carry the user's id, name, role and the permissions that
/// RolePermissions in appsettings.json grants that role.
/// </summary>
public class BasicAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    /// <summary>
    /// This name is the expected header scheme, the registered scheme name and the identity's
    /// authentication type, so changing it changes all three.
    /// </summary>
    public const string SchemeName = "Basic";

    /// <summary>
    /// These are supplied by dependency injection: the context looks users up, the hasher checks
    /// passwords and the configuration supplies role permissions.
    /// </summary>
    private readonly MCNDbContext _dbContext;
    private readonly IPasswordHasher<UserInfos> _passwordHasher;
    private readonly IConfiguration _configuration;

    public BasicAuthenticationHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options,
        ILoggerFactory logger,
        UrlEncoder encoder,
        MCNDbContext dbContext,
        IPasswordHasher<UserInfos> passwordHasher,
        IConfiguration configuration)
        : base(options, logger, encoder)
    {
        _dbContext = dbContext;
        _passwordHasher = passwordHasher;
        _configuration = configuration;
    }

    protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        // A missing or unparsable header, or one with another scheme such as Bearer, gives
        // NoResult rather than Fail, so the request goes on unauthenticated and only endpoints
        // that require authorization refuse it.
        if (!AuthenticationHeaderValue.TryParse(Request.Headers.Authorization, out var header)
            || !SchemeName.Equals(header.Scheme, StringComparison.OrdinalIgnoreCase))
        {
            return AuthenticateResult.NoResult();
        }

        string[] credentials;
        try
        {
            // A null parameter becomes "", which decodes to "" and splits to [""], so the length
            // check below refuses it. Splitting into at most 2 parts keeps colons in the password:
            // "ann:a:b" gives "ann" and "a:b". Only bad Base64 throws the FormatException caught
            // here.
            credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter ?? "")).Split(':', 2);
        }
        catch (FormatException)
        {
            return AuthenticateResult.Fail("Invalid credentials.");
        }

        var userName = credentials[0];
        var user = await _dbContext.UserInfos.FirstOrDefaultAsync(x => x.UserName == userName);
        // A missing user, a value without a colon and a wrong password all get the same message.
        // The user null check must come first because the hasher needs the user. Only Failed is
        // refused, so SuccessRehashNeeded signs in.
        if (user == null || credentials.Length < 2
            || _passwordHasher.VerifyHashedPassword(user, user.PasswordHash, credentials[1]) == PasswordVerificationResult.Failed)
        {
            return AuthenticateResult.Fail("Invalid user name or password.");
        }

        // This runs only after the password is verified, so a wrong password for a disabled user
        // still reads as bad credentials.
        if (user.Status == Status.Disable)
        {
            return AuthenticateResult.Fail("The user is disabled.");
        }

        var claims = new List<Claim>
        {
            new(ClaimTypes.NameIdentifier, user.Id.ToString()),
            new(ClaimTypes.Name, user.UserName),
            new(ClaimTypes.Role, user.UserType.ToString())
        };
        // The role's enum name picks the key, e.g. "RolePermissions:<name>". A missing section
        // yields null and ?? [] adds no permission claims, so that user signs in but passes only
        // policies needing no permission. Each value becomes a claim of
        // PermissionPolicyProvider.ClaimType, which its policies match by name.
        claims.AddRange(_configuration.GetSection($"RolePermissions:{user.UserType}").Get<string[]>()?
            .Select(permission => new Claim(PermissionPolicyProvider.ClaimType, permission)) ?? []);

        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
        return AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName));
    }

    protected override Task HandleChallengeAsync(AuthenticationProperties properties)
    {
        // The header is set before the base call, which answers with 401, so a client sees which
        // scheme and realm to use.
        Response.Headers.WWWAuthenticate = "Basic realm=\"MCN\"";
        return base.HandleChallengeAsync(properties);
    }
}
