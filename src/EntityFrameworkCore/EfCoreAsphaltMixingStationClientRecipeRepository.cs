/*
 * Looks up a client's recipes on the shared context: one by client and name for grading, and all
 * of them for listing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationClientRecipeRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationClientRecipe, Guid>,
        IAsphaltMixingStationClientRecipeRepository
{
    public EfCoreAsphaltMixingStationClientRecipeRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }

    /// <summary>
    /// Returns null when the client has no recipe of that name.
    /// </summary>
    public async Task<AsphaltMixingStationClientRecipe> GetAsync(Guid clientId, string recipe)
    {
        var dbSet = await GetDbSetAsync();
        // Both the client and the name must match. With no match it yields null, and with
        // duplicates it takes whichever row comes first, since no order is given.
        return await dbSet.FirstOrDefaultAsync(x => x.ClientId == clientId && x.Recipe == recipe);
    }

    public async Task<List<AsphaltMixingStationClientRecipe>> GetListAsync(Guid clientId)
    {
        var dbSet = await GetDbSetAsync();
        // Gives an empty list when the client has no recipes, in no defined order.
        return await dbSet.Where(x => x.ClientId == clientId).ToListAsync();
    }
}
