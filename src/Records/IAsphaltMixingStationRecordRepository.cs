/*
 * Declares the record repository. It adds CheckAlarmAsync, which takes the client, the record and
 * that record's detail lines in one call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationRecordRepository : IRepository<AsphaltMixingStationRecord, Guid>
{
    Task CheckAlarmAsync(AsphaltMixingStationClient client, AsphaltMixingStationRecord entity,
        List<AsphaltMixingStationDetail> details);
}
