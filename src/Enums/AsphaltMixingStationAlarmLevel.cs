namespace Zalvotia.Ics.AsphaltMixingStation.Enums;

/// <summary>
/// Alarm grades of a batch, rising with severity; Primary, Middle and High go with the C, Z and G
/// bounds of a recipe.
/// </summary>
public enum AsphaltMixingStationAlarmLevel : byte
{
    None = 0,
    Primary = 1,
    Middle = 2,
    High = 3
}
