/*
 * Declares the ABP domain module, which depends on the DDD domain module and the shared module.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(AsphaltMixingStationDomainSharedModule)
)]
public class AsphaltMixingStationDomainModule : AbpModule
{
    
}
