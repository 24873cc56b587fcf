/*
 * Stores one tenant's named alarm thresholds for asphalt content and roller temperature as a fully
 * audited, multi-tenant entity. Each measure has a maximum and a minimum, kept as plain doubles,
 * and the public constructor copies them in unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms
{
    public class AsphaltMixingStationAlarmSetting : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        [MaxLength(256)] public string Name { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }

        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }

        [MaxLength(256)] public string Remark { get; set; }

        /// <summary>
        /// The parameterless constructor is protected, so outside code must go through the public
        /// constructor and supply an id, while the persistence layer can still materialize
        /// instances.
        /// </summary>
        protected AsphaltMixingStationAlarmSetting()
        {
        }

        public AsphaltMixingStationAlarmSetting(
            Guid id,
            Guid? tenantId,
            string name,
            double maxAsphaltContent,
            double minAsphaltContent,
            double maxRollerTemperature,
            double minRollerTemperature,
            string remark
        ) : base(id)
        {
            TenantId = tenantId;
            Name = name;
            MaxAsphaltContent = maxAsphaltContent;
            MinAsphaltContent = minAsphaltContent;
            MaxRollerTemperature = maxRollerTemperature;
            MinRollerTemperature = minRollerTemperature;
            Remark = remark;
        }
    }
}
