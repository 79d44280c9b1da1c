/*
 * Common base for this module's controllers: it points the inherited localization at MCNResource,
 * so localized texts in controllers are looked up there.
 */
using QuaviNia.XTime.MCN.Localization;
using Volo.Abp.AspNetCore.Mvc;
using System.Linq;
using Microsoft.AspNetCore.Authorization;

namespace QuaviNia.XTime.MCN;

/* Inherit your controllers from this class.
 */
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
