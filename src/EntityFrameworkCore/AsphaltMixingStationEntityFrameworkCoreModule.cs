/*
 * Binds the repository interfaces to EF Core implementations that all work on
 * AsphaltMixingStationDbContext. The host must register that context itself, as the example
 * program and the test module do.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

/// <summary>
/// Registers the repositories; the host registers AsphaltMixingStationDbContext with its provider
/// and connection.
/// </summary>
[DependsOn(typeof(AsphaltMixingStationDomainModule))]
public class AsphaltMixingStationEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Transient repositories each take the context from the container, so within one scope
        // they all share the same scoped context and its change tracking.
        context.Services.AddTransient<IAsphaltMixingStationClientRepository, EfCoreAsphaltMixingStationClientRepository>();
        context.Services.AddTransient<IAsphaltMixingStationClientRecipeRepository, EfCoreAsphaltMixingStationClientRecipeRepository>();
        context.Services.AddTransient<IAsphaltMixingStationRecordRepository, EfCoreAsphaltMixingStationRecordRepository>();
        // Alarm settings and details need no queries of their own, so they get the plain generic
        // repository.
        context.Services.AddTransient<IRepository<AsphaltMixingStationAlarmSetting, Guid>,
            EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationAlarmSetting, Guid>>();
        context.Services.AddTransient<IRepository<AsphaltMixingStationDetail, Guid>,
            EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationDetail, Guid>>();
    }
}
