namespace QuaviNia.XTime.MCN.User;

/// <summary>
/// The older combined user service: the admin and the app user services in one.
/// </summary>
public interface IUserInfosAppService : IUsersAdminAppService, IUsersAppService
{
}
