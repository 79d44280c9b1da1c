using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.MCN.EntityFrameworkCore;
using QuaviNia.XTime.MCN.User;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// Registers the MCN services (by convention) and MCNDbContext on SQLite with the connection string
/// "Default".
/// </summary>
[DependsOn(typeof(MCNApplicationContractsModule))]
public class MCNApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<MCNDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        context.Services.AddSingleton<IPasswordHasher<UserInfos>, PasswordHasher<UserInfos>>();
    }
}
