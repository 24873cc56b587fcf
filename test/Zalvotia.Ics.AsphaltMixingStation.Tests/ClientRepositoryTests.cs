/*
 * Checks lookup by device number with its placeholder fallback, recipe lookup and listing limited
 * to one client, and the table names the context builds from DbTablePrefix.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xunit;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class ClientRepositoryTests : AsphaltMixingStationTestBase
{
    [Fact]
    public async Task Client_is_found_by_device_number_and_an_unknown_one_gives_the_placeholder()
    {
        var clients = GetRequiredService<IAsphaltMixingStationClientRepository>();
        await clients.InsertAsync(NewClient("AMS-001", null));
        // Two clients are stored, so the lookup must pick by device number rather than take the
        // first row.
        var second = await clients.InsertAsync(NewClient("AMS-002", null));

        var found = await clients.GetAsync("AMS-002");
        var unknown = await clients.GetAsync("AMS-404");

        Assert.Equal(second.Id, found.Id);
        Assert.False(found.IsDeleted);
        // The unknown number is never stored; these are the placeholder's values.
        Assert.Equal(Guid.Empty, unknown.Id);
        Assert.Equal("AMS-404", unknown.DeviceNo);
        Assert.Equal("AMS-404", unknown.Name);
        Assert.True(unknown.IsDeleted);
    }

    [Fact]
    public async Task Recipes_are_found_by_client_and_name_and_listed_for_their_client_only()
    {
        var recipes = GetRequiredService<IAsphaltMixingStationClientRecipeRepository>();
        var clientId = Guid.NewGuid();
        var otherClientId = Guid.NewGuid();
        // The other client's AC-13 goes in first, so a lookup that ignored the client would return
        // the wrong row.
        await recipes.InsertAsync(NewRecipe(otherClientId, "AC-13"));
        var ac13 = await recipes.InsertAsync(NewRecipe(clientId, "AC-13"));
        await recipes.InsertAsync(NewRecipe(clientId, "AC-20"));

        Assert.Equal(ac13.Id, (await recipes.GetAsync(clientId, "AC-13")).Id);
        Assert.Null(await recipes.GetAsync(clientId, "SMA-13"));
        // Sorted because GetListAsync gives no order; the other client's AC-13 must be absent.
        Assert.Equal(new[] { "AC-13", "AC-20" },
            (await recipes.GetListAsync(clientId)).Select(x => x.Recipe).OrderBy(x => x));
    }

    [Fact]
    public void Table_names_are_built_from_DbTablePrefix()
    {
        // Reads the built model, so no query is needed to check the names.
        var model = GetRequiredService<AsphaltMixingStationDbContext>().Model;
        var prefix = AsphaltMixingStationDbProperties.DbTablePrefix + "AsphaltMixingStation";

        Assert.Equal(prefix + "Clients", model.FindEntityType(typeof(AsphaltMixingStationClient)).GetTableName());
        Assert.Equal(prefix + "ClientRecipes", model.FindEntityType(typeof(AsphaltMixingStationClientRecipe)).GetTableName());
        Assert.Equal(prefix + "AlarmSettings", model.FindEntityType(typeof(AsphaltMixingStationAlarmSetting)).GetTableName());
        Assert.Equal(prefix + "Records", model.FindEntityType(typeof(AsphaltMixingStationRecord)).GetTableName());
        Assert.Equal(prefix + "Details", model.FindEntityType(typeof(AsphaltMixingStationDetail)).GetTableName());
    }
}
