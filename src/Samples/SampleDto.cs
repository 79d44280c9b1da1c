/*
 * Carries the caller's user name for the sample service.
 */
namespace QuaviNia.XTime.MCN.Samples;

public class SampleDto
{
    public string UserName { get; set; }
}
