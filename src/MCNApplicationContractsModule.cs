using Volo.Abp.Modularity;

namespace QuaviNia.XTime.MCN;

/// <summary>
/// Holds the service interfaces, DTOs and permission names of the MCN module.
/// </summary>
public class MCNApplicationContractsModule : AbpModule
{
}
