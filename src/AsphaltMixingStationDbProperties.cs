/*
 * Holds the connection string name, the table prefix (default Ics) and the schema (default null).
 */
namespace Zalvotia.Ics.AsphaltMixingStation;

public static class AsphaltMixingStationDbProperties
{
    public const string ConnectionStringName = "AsphaltMixingStation";
    public static string DbTablePrefix { get; set; } = "Ics";
    public static string DbSchema { get; set; } = null;
}
