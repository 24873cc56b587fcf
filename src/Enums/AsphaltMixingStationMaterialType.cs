namespace Zalvotia.Ics.AsphaltMixingStation.Enums;

public enum AsphaltMixingStationMaterialType
{
    Other = 0,
    /// <summary>
    /// GuLiao, graded as the GL level.
    /// </summary>
    Aggregate = 1,
    /// <summary>
    /// KuangFen, graded as the KF level.
    /// </summary>
    MineralPowder = 2,
    Asphalt = 3
}
