/*
 * Registers this assembly's controllers with MVC and extends MCNResource with the ABP UI texts,
 * after the contracts and MVC modules it depends on.
 */
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using QuaviNia.XTime.MCN.Localization;

namespace QuaviNia.XTime.MCN;

[DependsOn(
    typeof(MCNApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
public class MCNHttpApiModule : AbpModule
{

    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adding the assembly as an application part lets MVC discover its controllers, and
            // the IfNotExists form avoids registering it twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(MCNHttpApiModule).Assembly);
        });
        
    }
    

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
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
