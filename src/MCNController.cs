/*
 * Common base for this module's controllers: it points the inherited localization at MCNResource,
 * so localized texts in controllers are looked up there.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Localization;

namespace QuaviNia.XTime.MCN;

/* Inherit your controllers from this class.
 */
public abstract class MCNController : AbpControllerBase
{
    protected MCNController()
    {
        LocalizationResource = typeof(MCNResource);
    }
}
