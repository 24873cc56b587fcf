using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation;

/// <summary>
/// Holds the enums that the domain module and its callers share.
/// </summary>
public class AsphaltMixingStationDomainSharedModule : AbpModule
{
}
