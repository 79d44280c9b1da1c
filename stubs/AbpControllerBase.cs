// Stand-in for the controller base of the ABP package Volo.Abp.AspNetCore.Mvc, which NuGet does not serve here.
using Microsoft.AspNetCore.Mvc;

namespace Volo.Abp.AspNetCore.Mvc;

public abstract class AbpControllerBase : ControllerBase
{
    /// <summary>
    /// The localization resource of the module that the controller belongs to.
    /// </summary>
    public Type LocalizationResource { get; set; }
}
