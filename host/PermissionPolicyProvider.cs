// Permission stand-in: replaces ABP's permission system with one policy a permission name.
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// Answers a named policy with a policy that needs a signed-in user holding that name as a
/// permission claim.
/// </summary>
public class PermissionPolicyProvider : DefaultAuthorizationPolicyProvider
{
    public const string ClaimType = "permission";

    public PermissionPolicyProvider(IOptions<AuthorizationOptions> options)
        : base(options)
    {
    }

    public override async Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
    {
        return await base.GetPolicyAsync(policyName)
               ?? new AuthorizationPolicyBuilder().RequireAuthenticatedUser().RequireClaim(ClaimType, policyName).Build();
    }
}
