using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationRecordRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationRecord, Guid>,
        IAsphaltMixingStationRecordRepository
{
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
        var recipe = await _recipeRepository.GetAsync(client.Id, entity.Recipe);
        var setting = client.AlarmSettingId == null
            ? null
            : await (await GetDbContextAsync()).AlarmSettings.FindAsync(client.AlarmSettingId.Value);

        entity.AlarmType = AsphaltMixingStationAlarmType.None;
        if (recipe != null)
        {
            CheckLimits(entity, recipe.Id, recipe.MaxAsphaltContent, recipe.MinAsphaltContent,
                recipe.MaxRollerTemperature, recipe.MinRollerTemperature);
        }
        else if (setting != null)
        {
            CheckLimits(entity, setting.Id, setting.MaxAsphaltContent, setting.MinAsphaltContent,
                setting.MaxRollerTemperature, setting.MinRollerTemperature);
        }

        entity.AlarmLevelYSB = AsphaltMixingStationAlarmLevel.None;
        entity.AlarmLevelGL = AsphaltMixingStationAlarmLevel.None;
        entity.AlarmLevelKF = AsphaltMixingStationAlarmLevel.None;
        if (recipe != null)
        {
            entity.DesignAsphaltContent = recipe.YouShiBi;
            entity.AlarmLevelYSB = Grade(entity.AsphaltContent - recipe.YouShiBi, recipe.YouShiBiFC,
                recipe.YouShiBiC, recipe.YouShiBiFZ, recipe.YouShiBiZ, recipe.YouShiBiFG, recipe.YouShiBiG);
            entity.AlarmSettingYSB = Bounds(recipe.YouShiBiFC, recipe.YouShiBiC, recipe.YouShiBiFZ,
                recipe.YouShiBiZ, recipe.YouShiBiFG, recipe.YouShiBiG);
            entity.AlarmLevelGL = details
                .Where(x => x.MaterialType == AsphaltMixingStationMaterialType.Aggregate)
                .Select(x => Grade(x.Overproof, recipe.GuLiaoFC, recipe.GuLiaoC, recipe.GuLiaoFZ,
                    recipe.GuLiaoZ, recipe.GuLiaoFG, recipe.GuLiaoG))
                .DefaultIfEmpty(AsphaltMixingStationAlarmLevel.None).Max();
            entity.AlarmSettingGL = Bounds(recipe.GuLiaoFC, recipe.GuLiaoC, recipe.GuLiaoFZ,
                recipe.GuLiaoZ, recipe.GuLiaoFG, recipe.GuLiaoG);
            entity.AlarmLevelKF = details
                .Where(x => x.MaterialType == AsphaltMixingStationMaterialType.MineralPowder)
                .Select(x => Grade(x.Overproof, recipe.KuangFenFC, recipe.KuangFenC, recipe.KuangFenFZ,
                    recipe.KuangFenZ, recipe.KuangFenFG, recipe.KuangFenG))
                .DefaultIfEmpty(AsphaltMixingStationAlarmLevel.None).Max();
            entity.AlarmSettingKF = Bounds(recipe.KuangFenFC, recipe.KuangFenC, recipe.KuangFenFZ,
                recipe.KuangFenZ, recipe.KuangFenFG, recipe.KuangFenG);
        }

        entity.MaxAlarmLevel = (AsphaltMixingStationAlarmLevel)Math.Max(
            Math.Max((byte)entity.AlarmLevelYSB, (byte)entity.AlarmLevelGL), (byte)entity.AlarmLevelKF);
        entity.IsQualified = entity.AlarmType == AsphaltMixingStationAlarmType.None
                             && entity.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.None;
    }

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
    /// The F-prefixed bounds are signed lower bounds, the plain ones upper bounds; a value on a
    /// bound is inside.
    /// </summary>
    private static AsphaltMixingStationAlarmLevel Grade(double value, double fc, double c, double fz, double z,
        double fg, double g)
    {
        if (value < fg || value > g)
        {
            return AsphaltMixingStationAlarmLevel.High;
        }

        if (value < fz || value > z)
        {
            return AsphaltMixingStationAlarmLevel.Middle;
        }

        return value < fc || value > c ? AsphaltMixingStationAlarmLevel.Primary : AsphaltMixingStationAlarmLevel.None;
    }

    private static string Bounds(double fc, double c, double fz, double z, double fg, double g)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0}~{1},{2}~{3},{4}~{5}", fc, c, fz, z, fg, g);
    }
}
