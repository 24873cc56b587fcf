namespace Zalvotia.Ics.Roller.Enums;

/// <summary>
/// The pavement layer a recipe is for.
/// </summary>
public enum RollerLayerIndex
{
    Lower = 0,
    Middle = 1,
    Upper = 2
}
