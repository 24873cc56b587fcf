/*
 * Checks CheckAlarmAsync on the in-memory database: grading of content and detail overproofs
 * against a recipe, where each grade boundary falls, and the choice among recipe, alarm setting
 * and neither. Records start with every level High, so a grade that is not rewritten shows up as a
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Xunit;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class RecordRepositoryTests : AsphaltMixingStationTestBase
{
    /// <summary>
    /// Constants so the Theory's attribute arguments can name the levels briefly.
    /// </summary>
    private const AsphaltMixingStationAlarmLevel None = AsphaltMixingStationAlarmLevel.None;
    private const AsphaltMixingStationAlarmLevel Primary = AsphaltMixingStationAlarmLevel.Primary;
    private const AsphaltMixingStationAlarmLevel Middle = AsphaltMixingStationAlarmLevel.Middle;
    private const AsphaltMixingStationAlarmLevel High = AsphaltMixingStationAlarmLevel.High;

    [Fact]
    public async Task Record_and_its_details_are_graded_against_the_recipe()
    {
        var client = await GetRequiredService<IAsphaltMixingStationClientRepository>().InsertAsync(NewClient("AMS-001", null));
        var recipe = await GetRequiredService<IAsphaltMixingStationClientRecipeRepository>().InsertAsync(NewRecipe(client.Id, "AC-13"));
        // Content 4.875 is 0.375 from 4.5, past ±0.25 but inside ±0.5, so YSB is Primary. It and
        // 160 lie within 4..5 and 150..180, so no limit is broken.
        var record = NewRecord(client.Id, "AC-13", 4.875, 160);
        // Aggregates 0.5, -2.5 and 1 grade None, Middle (below -2) and None (on the bound), so GL
        // is Middle. Powders 0.75 and -0.5 grade Primary and None, so KF is Primary. The Other and
        // Asphalt rows at ±99 would be High if they were counted.
        var details = new List<AsphaltMixingStationDetail>
        {
            NewDetail(record.Id, AsphaltMixingStationMaterialType.Aggregate, 0.5),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.Aggregate, -2.5),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.Aggregate, 1),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.MineralPowder, 0.75),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.MineralPowder, -0.5),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.Other, 99),
            NewDetail(record.Id, AsphaltMixingStationMaterialType.Asphalt, -99)
        };

        await GetRequiredService<IAsphaltMixingStationRecordRepository>().CheckAlarmAsync(client, record, details);

        Assert.Equal(4.5, record.DesignAsphaltContent);
        Assert.Equal(Primary, record.AlarmLevelYSB);
        Assert.Equal("-0.25~0.25,-0.5~0.5,-0.75~0.75", record.AlarmSettingYSB);
        Assert.Equal(Middle, record.AlarmLevelGL);
        Assert.Equal("-1~1,-2~2,-3~3", record.AlarmSettingGL);
        Assert.Equal(Primary, record.AlarmLevelKF);
        Assert.Equal("-0.5~0.5,-1~1,-1.5~1.5", record.AlarmSettingKF);
        Assert.Equal(Middle, record.MaxAlarmLevel);
        Assert.Equal(AsphaltMixingStationAlarmType.None, record.AlarmType);
        Assert.Equal(recipe.Id, record.SettingId);
        // Unqualified through MaxAlarmLevel alone, since AlarmType stays None.
        Assert.False(record.IsQualified);
    }

    /// <summary>
    /// Distances are multiples of 1/8, so 4.5 + d - 4.5 is exactly d, and cases such as 0.25, -0.5
    /// and 0.75 land exactly on a bound, which counts as inside that bound.
    /// </summary>
    [Theory]
    [InlineData(0, None)]
    [InlineData(0.25, None)]
    [InlineData(-0.25, None)]
    [InlineData(0.375, Primary)]
    [InlineData(-0.375, Primary)]
    [InlineData(-0.5, Primary)]
    [InlineData(0.625, Middle)]
    [InlineData(-0.625, Middle)]
    [InlineData(0.75, Middle)]
    [InlineData(0.875, High)]
    [InlineData(-0.875, High)]
    public async Task Asphalt_content_is_graded_by_its_distance_from_YouShiBi(double distance,
        AsphaltMixingStationAlarmLevel expected)
    {
        var client = await GetRequiredService<IAsphaltMixingStationClientRepository>().InsertAsync(NewClient("AMS-001", null));
        await GetRequiredService<IAsphaltMixingStationClientRecipeRepository>().InsertAsync(NewRecipe(client.Id, "AC-13"));
        var record = NewRecord(client.Id, "AC-13", 4.5 + distance, 160);

        // With no details, GL and KF fall to None through the empty-group default.
        await GetRequiredService<IAsphaltMixingStationRecordRepository>()
            .CheckAlarmAsync(client, record, new List<AsphaltMixingStationDetail>());

        Assert.Equal(expected, record.AlarmLevelYSB);
        Assert.Equal(None, record.AlarmLevelGL);
        Assert.Equal(None, record.AlarmLevelKF);
        Assert.Equal(expected, record.MaxAlarmLevel);
        // Holds because the None cases, 4.25..4.75, lie within 4..5 and set no AlarmType. Larger
        // distances such as 0.625 also break the content limit but already fail through their
        // level.
        Assert.Equal(expected == None, record.IsQualified);
    }

    [Fact]
    public async Task Limits_come_from_the_recipe_else_from_the_alarm_setting_else_from_neither()
    {
        var setting = await GetRequiredService<IRepository<AsphaltMixingStationAlarmSetting, Guid>>().InsertAsync(
            new AsphaltMixingStationAlarmSetting(Guid.NewGuid(), null, "Default", 4, 3, 120, 100, null));
        var client = await GetRequiredService<IAsphaltMixingStationClientRepository>().InsertAsync(NewClient("AMS-001", setting.Id));
        var recipe = await GetRequiredService<IAsphaltMixingStationClientRecipeRepository>().InsertAsync(NewRecipe(client.Id, "AC-13"));
        var records = GetRequiredService<IAsphaltMixingStationRecordRepository>();
        var noDetails = new List<AsphaltMixingStationDetail>();

        // Recipe AC-13 exists, so its 4..5 and 150..180 limits apply, and 4.5 and 160 pass.
        var byRecipe = NewRecord(client.Id, "AC-13", 4.5, 160);
        await records.CheckAlarmAsync(client, byRecipe, noDetails);
        Assert.Equal(recipe.Id, byRecipe.SettingId);
        Assert.Equal(5, byRecipe.SettingMaxAsphaltContent);
        Assert.Equal(4, byRecipe.SettingMinAsphaltContent);
        Assert.Equal(AsphaltMixingStationAlarmType.None, byRecipe.AlarmType);
        Assert.True(byRecipe.IsQualified);

        // There is no SMA-13 recipe, so the client's setting applies. 4.5 is above its max of 4
        // and 160 is above both roller values 120 and 100, so both flags are set. The levels drop
        // from High to None because this branch does not grade.
        var bySetting = NewRecord(client.Id, "SMA-13", 4.5, 160);
        await records.CheckAlarmAsync(client, bySetting, noDetails);
        Assert.Equal(setting.Id, bySetting.SettingId);
        Assert.Equal(4, bySetting.SettingMaxAsphaltContent);
        Assert.Equal(3, bySetting.SettingMinAsphaltContent);
        Assert.Equal(AsphaltMixingStationAlarmType.AsphaltContent | AsphaltMixingStationAlarmType.RollerTemperature,
            bySetting.AlarmType);
        Assert.Equal(None, bySetting.MaxAlarmLevel);
        Assert.False(bySetting.IsQualified);

        // The placeholder's Id is Guid.Empty and no setting is found for it, so even 9 and 300
        // raise nothing and the record counts as qualified.
        var placeholder = AsphaltMixingStationClient.GetDefault("AMS-404");
        var byNeither = NewRecord(placeholder.Id, "AC-13", 9, 300);
        await records.CheckAlarmAsync(placeholder, byNeither, noDetails);
        Assert.Null(byNeither.SettingId);
        Assert.Equal(AsphaltMixingStationAlarmType.None, byNeither.AlarmType);
        Assert.Equal(None, byNeither.AlarmLevelYSB);
        Assert.Equal(None, byNeither.MaxAlarmLevel);
        Assert.True(byNeither.IsQualified);
    }

    /// <summary>
    /// A record whose given levels are all High, so that grading must replace them.
    /// </summary>
    private static AsphaltMixingStationRecord NewRecord(Guid clientId, string recipe, double asphaltContent,
        double rollerTemperature)
    {
        // The device number is AMS-001 whatever the client; grading reads the client passed in,
        // not this field.
        return new AsphaltMixingStationRecord(Guid.NewGuid(), null, clientId, "AMS-001", DateTime.Now, "1",
            DateTime.Now, "B1", "Ring road", recipe, 4000, 4000, 180, asphaltContent, null, "op", 45,
            160, 170, 165, rollerTemperature, 120, High, null, High, null, High, null, false,
            AsphaltMixingStationAlarmType.None, null, 0, 0, DateTime.MinValue, null);
    }

    private static AsphaltMixingStationDetail NewDetail(Guid recordId, AsphaltMixingStationMaterialType materialType,
        double overproof)
    {
        // The material's name is its enum name; grading reads only MaterialType and the last
        // argument, the overproof.
        return new AsphaltMixingStationDetail(Guid.NewGuid(), null, recordId, DateTime.Now, "1", 0,
            materialType.ToString(), null, materialType, 1000, 1000, overproof);
    }
}
