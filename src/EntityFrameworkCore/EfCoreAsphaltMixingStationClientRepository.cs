/*
 * Finds a plant client by its device number and falls back to a placeholder for unknown numbers.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationClientRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationClient, Guid>,
        IAsphaltMixingStationClientRepository
{
    public EfCoreAsphaltMixingStationClientRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }

    public async Task<AsphaltMixingStationClient> GetAsync(string deviceNo)
    {
        var dbSet = await GetDbSetAsync();
        // Callers get the placeholder instead of null. The tests expect its Id to be Guid.Empty,
        // its DeviceNo and Name to be the given number, and IsDeleted to be true.
        return await dbSet.FirstOrDefaultAsync(x => x.DeviceNo == deviceNo)
               ?? AsphaltMixingStationClient.GetDefault(deviceNo);
    }
}
