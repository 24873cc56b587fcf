/*
 * Holds the name constant for this module's settings group.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Settings;

public static class AsphaltMixingStationSettings
{
    public const string GroupName = "AsphaltMixingStation";
}
