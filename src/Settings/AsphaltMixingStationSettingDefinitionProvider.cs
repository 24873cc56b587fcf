/*
 * Define is empty, so this provider registers no settings with ABP.
 */
using Volo.Abp.Settings;

namespace Zalvotia.Ics.AsphaltMixingStation.Settings;

public class AsphaltMixingStationSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
