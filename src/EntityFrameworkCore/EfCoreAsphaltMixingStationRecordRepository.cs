/*
 * Grades a batch record in memory. It takes the client's recipe named on the record, else the
 * client's alarm setting, and checks the content and roller temperature limits. For a recipe it
 * also grades the content's distance from YouShiBi and the aggregate and mineral powder overproofs
 * into levels. The highest level and the broken limits together decide IsQualified.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationRecordRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationRecord, Guid>,
        IAsphaltMixingStationRecordRepository
{
    /// <summary>
    /// Resolved in the same scope, so it reads through the same context as this repository.
    /// </summary>
    private readonly IAsphaltMixingStationClientRecipeRepository _recipeRepository;

    public EfCoreAsphaltMixingStationRecordRepository(AsphaltMixingStationDbContext dbContext,
        IAsphaltMixingStationClientRecipeRepository recipeRepository)
        : base(dbContext)
    {
        _recipeRepository = recipeRepository;
    }

    /// <summary>
    /// Sets the record's limits, alarm type, levels and IsQualified from the client's recipe, else
    /// from its alarm setting; saves nothing.
    /// </summary>
    public async Task CheckAlarmAsync(AsphaltMixingStationClient client, AsphaltMixingStationRecord entity,
        List<AsphaltMixingStationDetail> details)
    {
        // The placeholder client's Id is Guid.Empty, so it finds a recipe only if one was stored
        // under that Id.
        var recipe = await _recipeRepository.GetAsync(client.Id, entity.Recipe);

        // Reset first. CheckLimits only ORs flags in and the setting branch sets no levels, so
        // values from the constructor or an earlier call would otherwise survive.
        entity.AlarmType = AsphaltMixingStationAlarmType.None;
        entity.AlarmLevelYSB = AsphaltMixingStationAlarmLevel.None;
        entity.AlarmLevelGL = AsphaltMixingStationAlarmLevel.None;
        entity.AlarmLevelKF = AsphaltMixingStationAlarmLevel.None;
        // A recipe wins over the setting even when the client also has a setting.
        if (recipe != null)
        {
            CheckLimits(entity, recipe.Id, recipe.MaxAsphaltContent, recipe.MinAsphaltContent,
                recipe.MaxRollerTemperature, recipe.MinRollerTemperature);
            // Only this branch grades. YSB uses the single distance of the content from YouShiBi,
            // GL only Aggregate details and KF only MineralPowder details. Other material types
            // are ignored, and an empty group grades None.
            entity.DesignAsphaltContent = recipe.YouShiBi;
            (entity.AlarmLevelYSB, entity.AlarmSettingYSB) = Grade(new[] { entity.AsphaltContent - recipe.YouShiBi },
                recipe.YouShiBiFC, recipe.YouShiBiC, recipe.YouShiBiFZ, recipe.YouShiBiZ, recipe.YouShiBiFG, recipe.YouShiBiG);
            (entity.AlarmLevelGL, entity.AlarmSettingGL) = Grade(
                details.Where(x => x.MaterialType == AsphaltMixingStationMaterialType.Aggregate).Select(x => x.Overproof),
                recipe.GuLiaoFC, recipe.GuLiaoC, recipe.GuLiaoFZ, recipe.GuLiaoZ, recipe.GuLiaoFG, recipe.GuLiaoG);
            (entity.AlarmLevelKF, entity.AlarmSettingKF) = Grade(
                details.Where(x => x.MaterialType == AsphaltMixingStationMaterialType.MineralPowder).Select(x => x.Overproof),
                recipe.KuangFenFC, recipe.KuangFenC, recipe.KuangFenFZ, recipe.KuangFenZ, recipe.KuangFenFG, recipe.KuangFenG);
        }
        else if (client.AlarmSettingId != null
                 && await (await GetDbContextAsync()).AlarmSettings.FindAsync(client.AlarmSettingId.Value) is { } setting)
        {
            // Limits only: levels stay None and the AlarmSetting texts are not written. With
            // neither recipe nor setting, SettingId and the setting limits keep whatever the
            // record held.
            CheckLimits(entity, setting.Id, setting.MaxAsphaltContent, setting.MinAsphaltContent,
                setting.MaxRollerTemperature, setting.MinRollerTemperature);
        }

        // Compares the byte values; for example, Primary, Middle and Primary give Middle.
        entity.MaxAlarmLevel = (AsphaltMixingStationAlarmLevel)Math.Max(
            Math.Max((byte)entity.AlarmLevelYSB, (byte)entity.AlarmLevelGL), (byte)entity.AlarmLevelKF);
        // A batch fails on any broken limit or on any level above None.
        entity.IsQualified = entity.AlarmType == AsphaltMixingStationAlarmType.None
                             && entity.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.None;
    }

    /// <summary>
    /// Limits are inclusive: with 4..5, a content of 5 passes and 5.2 sets AsphaltContent. Only the
    /// content limits are copied onto the record.
    /// </summary>
    private static void CheckLimits(AsphaltMixingStationRecord entity, Guid settingId,
        double maxAsphaltContent, double minAsphaltContent, double maxRollerTemperature, double minRollerTemperature)
    {
        entity.SettingId = settingId;
        entity.SettingMaxAsphaltContent = maxAsphaltContent;
        entity.SettingMinAsphaltContent = minAsphaltContent;
        if (entity.AsphaltContent < minAsphaltContent || entity.AsphaltContent > maxAsphaltContent)
        {
            entity.AlarmType |= AsphaltMixingStationAlarmType.AsphaltContent;
        }

        if (entity.RollerTemperature < minRollerTemperature || entity.RollerTemperature > maxRollerTemperature)
        {
            entity.AlarmType |= AsphaltMixingStationAlarmType.RollerTemperature;
        }
    }

    /// <summary>
    /// Grades each value against the six bounds and gives the highest grade (None when there is no
    /// value) with the bounds as text "FC~C,FZ~Z,FG~G". The F-prefixed bounds are signed lower
    /// bounds, the plain ones upper bounds; a value on a bound is inside.
    /// </summary>
    private static (AsphaltMixingStationAlarmLevel, string) Grade(IEnumerable<double> values, double fc, double c,
        double fz, double z, double fg, double g)
    {
        // The High test runs first, so a value past g is High even though it is also past z and c.
        // With ±0.25/0.5/0.75, 0.625 grades Middle and -0.5 grades Primary. A NaN fails every
        // comparison and grades None. DefaultIfEmpty keeps Max from throwing when there are no
        // values.
        var level = values
            .Select(v => v < fg || v > g ? AsphaltMixingStationAlarmLevel.High
                : v < fz || v > z ? AsphaltMixingStationAlarmLevel.Middle
                : v < fc || v > c ? AsphaltMixingStationAlarmLevel.Primary
                : AsphaltMixingStationAlarmLevel.None)
            .DefaultIfEmpty(AsphaltMixingStationAlarmLevel.None).Max();
        // InvariantCulture keeps the decimal point, giving "-0.25~0.25" instead of a comma under
        // other cultures.
        return (level, string.Format(CultureInfo.InvariantCulture, "{0}~{1},{2}~{3},{4}~{5}", fc, c, fz, z, fg, g));
    }
}
