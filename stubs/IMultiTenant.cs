// Stand-in for IMultiTenant of Volo.Abp.MultiTenancy, which the registry does not serve.
using System;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}
