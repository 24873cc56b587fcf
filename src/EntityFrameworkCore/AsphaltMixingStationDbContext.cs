/*
 * Maps the module's five entity types to tables through one helper, so every table name follows
 * the same prefix rule and all tables land in the same schema.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

/// <summary>
/// Maps the module's entities to tables named DbTablePrefix + "AsphaltMixingStation" + the plural
/// of the entity, in DbSchema. The host registers it with its provider and connection.
/// </summary>
public class AsphaltMixingStationDbContext : DbContext
{
    /// <summary>
    /// These sets let a repository query through the context directly, as the record repository
    /// does with AlarmSettings.
    /// </summary>
    public DbSet<AsphaltMixingStationClient> Clients { get; set; }
    public DbSet<AsphaltMixingStationClientRecipe> ClientRecipes { get; set; }
    public DbSet<AsphaltMixingStationAlarmSetting> AlarmSettings { get; set; }
    public DbSet<AsphaltMixingStationRecord> Records { get; set; }
    public DbSet<AsphaltMixingStationDetail> Details { get; set; }

    public AsphaltMixingStationDbContext(DbContextOptions<AsphaltMixingStationDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        ToTable<AsphaltMixingStationClient>(builder, "Clients");
        ToTable<AsphaltMixingStationClientRecipe>(builder, "ClientRecipes");
        ToTable<AsphaltMixingStationAlarmSetting>(builder, "AlarmSettings");
        ToTable<AsphaltMixingStationRecord>(builder, "Records");
        ToTable<AsphaltMixingStationDetail>(builder, "Details");
    }

    /// <summary>
    /// Builds, for example, DbTablePrefix + "AsphaltMixingStationClients" for clients. Renaming a
    /// plural here renames the table, which the table-name test checks.
    /// </summary>
    private static void ToTable<TEntity>(ModelBuilder builder, string plural) where TEntity : class
    {
        builder.Entity<TEntity>().ToTable(
            AsphaltMixingStationDbProperties.DbTablePrefix + "AsphaltMixingStation" + plural,
            AsphaltMixingStationDbProperties.DbSchema);
    }
}
