/*
 * Builds a SampleDto from ICurrentUser on each call, without touching the database.
 * GetAuthorizedAsync delegates to GetAsync, so both return identical data.
 */
using Volo.Abp.DependencyInjection;
using Volo.Abp.Users;

namespace QuaviNia.XTime.MCN.Samples;

/// <summary>
/// Answers with the caller's user name, null when anonymous.
/// </summary>
public class SampleAppService : ISampleAppService, ITransientDependency
{
    private readonly ICurrentUser _currentUser;

    public SampleAppService(ICurrentUser currentUser)
    {
        _currentUser = currentUser;
    }

    public Task<SampleDto> GetAsync()
    {
        return Task.FromResult(new SampleDto { UserName = _currentUser.UserName });
    }

    public Task<SampleDto> GetAuthorizedAsync()
    {
        return GetAsync();
    }
}
