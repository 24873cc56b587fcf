/*
 * Runs the module once against an SQLite file. It creates the tables if needed and, when device
 * AMS-001 is not stored yet, seeds a plant, an alarm setting and an AC-13 recipe; it then grades
 * two sample batches and stores them. A lookup by device number gives a placeholder with IsDeleted
 * true for an unknown device, and that flag decides whether to seed. Each batch is graded by
 * CheckAlarmAsync before it is inserted, because grading only sets fields and saves nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.Roller.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Example;

/// <summary>
/// Depending on the EF Core module brings in the repositories; this module adds only the DbContext
/// they take.
/// </summary>
[DependsOn(typeof(AsphaltMixingStationEntityFrameworkCoreModule))]
public class AsphaltMixingStationExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Read from the configuration loaded from the base path set in Main, under the module's
        // connection string name.
        var connectionString = context.Services.GetConfiguration()
            .GetConnectionString(AsphaltMixingStationDbProperties.ConnectionStringName);
        context.Services.AddDbContext<AsphaltMixingStationDbContext>(options => options.UseSqlite(connectionString));
    }
}

public static class Program
{
    public static async Task Main()
    {
        // appsettings.json is copied beside the program, so it is found from any directory.
        using var application = await AbpApplicationFactory.CreateAsync<AsphaltMixingStationExampleModule>(
            options => options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();
        using var scope = application.ServiceProvider.CreateScope();
        var services = scope.ServiceProvider;
        // Creates the tables when the database has none; later runs reuse the stored rows, so the
        // seed below runs only once.
        await services.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreatedAsync();
        var clients = services.GetRequiredService<IAsphaltMixingStationClientRepository>();
        var recipes = services.GetRequiredService<IAsphaltMixingStationClientRecipeRepository>();
        var records = services.GetRequiredService<IAsphaltMixingStationRecordRepository>();
        var detailRepository = services.GetRequiredService<IRepository<AsphaltMixingStationDetail, Guid>>();

        var client = await clients.GetAsync("AMS-001");
        // True for the placeholder that comes back when no client has this device number, so the
        // seed is inserted on the first run and skipped after.
        if (client.IsDeleted)
        {
            var setting = await services.GetRequiredService<IRepository<AsphaltMixingStationAlarmSetting, Guid>>()
                .InsertAsync(new AsphaltMixingStationAlarmSetting(Guid.NewGuid(), null, "Default", 5, 4, 180, 150, null));
            // The client points at the setting just inserted, so a batch naming a recipe the
            // client lacks still gets limits from that setting.
            client = await clients.InsertAsync(new AsphaltMixingStationClient(Guid.NewGuid(), null, "Plant 1",
                "AMS-001", null, setting.Id, null, null, null, null, null, null));
            // Limits 4..5 for content and 150..180 for roller temperature. Grade bounds are
            // ±0.1/0.2/0.3 around YouShiBi 4.5 for YSB, ±1/2/3 for GL and ±0.5/1/1.5 for KF.
            await recipes.InsertAsync(new AsphaltMixingStationClientRecipe(Guid.NewGuid(), null, client.Id, "AC-13",
                RollerLayerIndex.Upper, 5, 4, 180, 150, -0.1, -0.2, -0.3, 0.1, 0.2, 0.3, -1, -2, -3, 1, 2, 3,
                -0.5, -1, -1.5, 0.5, 1, 1.5, null, null) { YouShiBi = 4.5 });
        }

        Console.WriteLine($"AMS-001: {client.Name}, placeholder: {client.IsDeleted}");
        var unknown = await clients.GetAsync("AMS-999");
        Console.WriteLine($"AMS-999: {unknown.Name}, placeholder: {unknown.IsDeleted}");
        foreach (var recipe in await recipes.GetListAsync(client.Id))
        {
            Console.WriteLine($"Recipe {recipe.Recipe}: asphalt content {recipe.MinAsphaltContent}..{recipe.MaxAsphaltContent}");
        }

        // B1 is 0.05 from 4.5, with aggregate overproof 0.5 and powder 0.25, all inside the first
        // bounds, so it is qualified. B2 breaks both limits (5.2 > 5, 190 > 180) and is 0.7 above
        // YouShiBi, which grades High. Its aggregate 2.5 and powder 1.25 both grade Middle, so its
        // max level is High.
        foreach (var (batchNo, asphaltContent, rollerTemperature, overproof) in new[]
                     { ("B1", 4.55, 165.0, 0.5), ("B2", 5.2, 190.0, 2.5) })
        {
            var record = new AsphaltMixingStationRecord(Guid.NewGuid(), null, client.Id, client.DeviceNo,
                DateTime.Now, batchNo, DateTime.Now, batchNo, "Ring road", "AC-13", 4000, 4000, 180,
                asphaltContent, null, "op", 45, 160, 170, 165, rollerTemperature, 120,
                AsphaltMixingStationAlarmLevel.None, null, AsphaltMixingStationAlarmLevel.None, null,
                AsphaltMixingStationAlarmLevel.None, null, true, AsphaltMixingStationAlarmType.None, null, 0, 0,
                DateTime.MinValue, null);
            var details = new List<AsphaltMixingStationDetail>
            {
                new(Guid.NewGuid(), null, record.Id, DateTime.Now, batchNo, 0, "Stone 10-20", null,
                    AsphaltMixingStationMaterialType.Aggregate, 1000, 1000 + overproof * 10, overproof),
                new(Guid.NewGuid(), null, record.Id, DateTime.Now, batchNo, 1, "Mineral powder", null,
                    AsphaltMixingStationMaterialType.MineralPowder, 200, 200 + overproof * 2, overproof / 2)
            };
            // Must run before InsertAsync so that the graded fields are what gets stored.
            await records.CheckAlarmAsync(client, record, details);
            await records.InsertAsync(record);
            foreach (var detail in details)
            {
                await detailRepository.InsertAsync(detail);
            }

            Console.WriteLine($"Batch {batchNo}: YSB {record.AlarmLevelYSB}, GL {record.AlarmLevelGL}, " +
                              $"KF {record.AlarmLevelKF}, max {record.MaxAlarmLevel}, " +
                              $"alarm type {record.AlarmType}, qualified {record.IsQualified}");
        }

        await application.ShutdownAsync();
    }
}
