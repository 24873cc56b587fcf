/*
 * Adds a client lookup by device number to the standard generic repository.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientRepository : IRepository<AsphaltMixingStationClient, Guid>
{
    Task<AsphaltMixingStationClient> GetAsync(string deviceNo);
}
