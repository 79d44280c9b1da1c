// Stand-in for the current user of the ABP package Volo.Abp.Security, which NuGet does not serve here:
// it reads the signed-in user from the claims of the current request.
using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace Volo.Abp.Users;

public interface ICurrentUser
{
    Guid? Id { get; }

    string UserName { get; }
}

public class HttpContextCurrentUser : ICurrentUser
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public HttpContextCurrentUser(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public Guid? Id => Guid.TryParse(FindClaim(ClaimTypes.NameIdentifier), out var id) ? id : null;

    public string UserName => FindClaim(ClaimTypes.Name);

    private string FindClaim(string type) => _httpContextAccessor.HttpContext?.User.FindFirst(type)?.Value;
}
