/*
 * Gives each test a fresh application whose DbContext runs on its own in-memory SQLite database.
 * The module opens one connection per application, keeps it, and creates the tables at start-up.
 * The base class resolves services from a single scope and disposes the scope, then the
 * application, after the test.
 */
using System;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.Roller.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

/// <summary>
/// Registers AsphaltMixingStationDbContext on an SQLite database in memory, as a host would with
/// its own provider.
/// </summary>
[DependsOn(typeof(AsphaltMixingStationEntityFrameworkCoreModule))]
public class AsphaltMixingStationTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // An in-memory SQLite database lives only while its connection is open. Keeping one opened
        // connection as a singleton lets every context of the application see the same database.
        context.Services.AddSingleton(_ =>
        {
            var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            return connection;
        });
        context.Services.AddDbContext<AsphaltMixingStationDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<SqliteConnection>()));
    }

    /// <summary>
    /// A throwaway scope is enough here, because the tables live on the singleton connection rather
    /// than on the context.
    /// </summary>
    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreated();
    }
}

/// <summary>
/// Starts a new application, with an empty database, for each test.
/// </summary>
public abstract class AsphaltMixingStationTestBase : IDisposable
{
    private readonly IAbpApplicationWithInternalServiceProvider _application;
    private readonly IServiceScope _scope;

    protected AsphaltMixingStationTestBase()
    {
        _application = AbpApplicationFactory.Create<AsphaltMixingStationTestModule>();
        _application.Initialize();
        // One scope per test, so all the repositories a test resolves share one context and see
        // each other's inserts.
        _scope = _application.ServiceProvider.CreateScope();
    }

    protected T GetRequiredService<T>()
    {
        return _scope.ServiceProvider.GetRequiredService<T>();
    }

    protected static AsphaltMixingStationClient NewClient(string deviceNo, Guid? alarmSettingId)
    {
        return new AsphaltMixingStationClient(Guid.NewGuid(), null, "Plant " + deviceNo, deviceNo, null,
            alarmSettingId, null, null, null, null, null, null);
    }

    /// <summary>
    /// Asphalt content 4..5 around YouShiBi 4.5, roller temperature 150..180; the grade bounds are
    /// 0.25/0.5/0.75 for YSB, 1/2/3 for GL and 0.5/1/1.5 for KF, each on both sides.
    /// </summary>
    protected static AsphaltMixingStationClientRecipe NewRecipe(Guid clientId, string recipe)
    {
        // After the layer come max and min content, then the roller temperature limits, then the
        // YSB, GL and KF bounds, each in the order FC, FZ, FG, C, Z, G.
        return new AsphaltMixingStationClientRecipe(Guid.NewGuid(), null, clientId, recipe, RollerLayerIndex.Upper,
            5, 4, 180, 150,
            -0.25, -0.5, -0.75, 0.25, 0.5, 0.75,
            -1, -2, -3, 1, 2, 3,
            -0.5, -1, -1.5, 0.5, 1, 1.5,
            null, null)
        {
            YouShiBi = 4.5
        };
    }

    public void Dispose()
    {
        // Disposing the application disposes the singleton connection, which drops the in-memory
        // database.
        _scope.Dispose();
        _application.Dispose();
    }
}
