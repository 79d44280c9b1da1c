/*
 * Demonstration endpoints that implement ISampleAppService by delegating to the injected service,
 * once without a login requirement and once behind login.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.MCN.Samples;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.MCN;

namespace QuaviNia.XTime.MCN.Samples;

/* Exposes ISampleAppService (defined in the application layer) as a MVC API Controller.
 */

[Area(MCNRemoteServiceConsts.ModuleName)]
[RemoteService(Name = MCNRemoteServiceConsts.RemoteServiceName)]
[Route("api/MCN/sample")]
public class SampleController : MCNController, ISampleAppService
{
    private readonly ISampleAppService _sampleAppService;

    public SampleController(ISampleAppService sampleAppService)
    {
        _sampleAppService = sampleAppService;
    }

    [HttpGet]
    public async Task<SampleDto> GetAsync()
    {
        return await _sampleAppService.GetAsync().ConfigureAwait(false);
    }

    [HttpGet]
    [Route("authorized")]
    [Authorize]
    public async Task<SampleDto> GetAuthorizedAsync()
    {
        // Requires only an authenticated user, not a named policy, and returns exactly what
        // GetAsync returns.
        return await _sampleAppService.GetAsync().ConfigureAwait(false);
    }
}
