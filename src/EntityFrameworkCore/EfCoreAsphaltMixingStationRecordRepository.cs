using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationRecordRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationRecord, Guid>,
        IAsphaltMixingStationRecordRepository
{
    public EfCoreAsphaltMixingStationRecordRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }

    public Task CheckAlarmAsync(AsphaltMixingStationClient client, AsphaltMixingStationRecord entity,
        List<AsphaltMixingStationDetail> details)
    {
        throw new NotImplementedException();
    }
}
