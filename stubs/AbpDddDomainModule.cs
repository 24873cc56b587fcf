// Stand-in for AbpDddDomainModule of Volo.Abp.Ddd.Domain, which the registry does not serve.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain;

public class AbpDddDomainModule : AbpModule
{
}
