/*
 * Contract of a sample service that returns the caller's user name.
 */
namespace QuaviNia.XTime.MCN.Samples;

public interface ISampleAppService
{
    Task<SampleDto> GetAsync();

    Task<SampleDto> GetAuthorizedAsync();
}
