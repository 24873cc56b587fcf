/*
 * Adds two recipe lookups: one by client id and recipe name, and one that returns every recipe for
 * a client id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientRecipeRepository : IRepository<AsphaltMixingStationClientRecipe, Guid>
{
    Task<AsphaltMixingStationClientRecipe> GetAsync(Guid clientId, string recipe);
    Task<List<AsphaltMixingStationClientRecipe>> GetListAsync(Guid clientId);
}
