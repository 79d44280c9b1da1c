using QuaviNia.XTime.MCN.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// Base for every controller in this module; setting the resource here makes L and localized error
/// text resolve against MCNResource instead of the framework default.
/// </summary>
public abstract class MCNController : AbpControllerBase
{
    protected MCNController()
    {
        LocalizationResource = typeof(MCNResource);
    }
}
