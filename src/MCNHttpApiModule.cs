/*
 * Registers this assembly's controllers with MVC and extends MCNResource with the ABP UI texts,
 * after the contracts and MVC modules it depends on.
 */
using Localization.Resources.AbpUi;
using QuaviNia.XTime.MCN.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.MCN;

[DependsOn(
    typeof(MCNApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class MCNHttpApiModule : AbpModule
{
    /// <summary>
    /// Runs before services are configured so the MVC builder sees this assembly as an application
    /// part; without it the controllers in this assembly would not be discovered.
    /// </summary>
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adding the assembly as an application part lets MVC discover its controllers, and
            // the IfNotExists form avoids registering it twice.
            // The "IfNotExists" form keeps a host that already added this assembly from
            // registering it twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(MCNHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Lets MCNResource fall back to the shared UI texts, so keys missing from MCNResource
        // resolve from AbpUiResource.
        Configure<AbpLocalizationOptions>(options =>
        {
            // Keys missing from MCNResource then resolve from AbpUiResource.
            options.Resources
                .Get<MCNResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
}
