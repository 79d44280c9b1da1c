// Stand-in for the module of the ABP package Volo.Abp.AspNetCore.Mvc, which NuGet does not serve here:
// it adds MVC controllers, binds a complex parameter of a non-GET action from the JSON body, answers 400
// when model validation fails, and registers ICurrentUser.
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.Users;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    /// <summary>
    /// Real ABP's module sets up much more, such as conventional controllers built from application
    /// services, and ICurrentUser comes from its security module; this stub registers only what is
    /// below.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var mvcBuilder = context.Services.AddControllers(options =>
        {
            options.Conventions.Add(new BodyParameterConvention());
            options.Filters.Add(new ModelStateValidationFilter());
        });
        context.Services.ExecutePreConfiguredActions(mvcBuilder);
        context.Services.AddHttpContextAccessor();
        context.Services.AddTransient<ICurrentUser, HttpContextCurrentUser>();
    }

    private class BodyParameterConvention : IActionModelConvention
    {
        public void Apply(ActionModel action)
        {
            if (action.Attributes.OfType<HttpGetAttribute>().Any())
            {
                return;
            }

            foreach (var parameter in action.Parameters.Where(p => p.BindingInfo?.BindingSource == null))
            {
                if (!TypeDescriptor.GetConverter(parameter.ParameterType).CanConvertFrom(typeof(string)))
                {
                    parameter.BindingInfo = BindingInfo.GetBindingInfo(new object[] { new FromBodyAttribute() });
                }
            }
        }
    }

    private class ModelStateValidationFilter : IActionFilter
    {
        public void OnActionExecuting(ActionExecutingContext context)
        {
            if (!context.ModelState.IsValid)
            {
                context.Result = new BadRequestObjectResult(new ValidationProblemDetails(context.ModelState));
            }
        }

        public void OnActionExecuted(ActionExecutedContext context)
        {
        }
    }
}
