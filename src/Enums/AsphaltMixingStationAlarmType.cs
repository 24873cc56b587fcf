using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Enums;

/// <summary>
/// Which limits of an alarm setting a batch broke.
/// </summary>
[Flags]
public enum AsphaltMixingStationAlarmType
{
    None = 0,
    AsphaltContent = 1,
    RollerTemperature = 2
}
