/*
 * Records one material line of a mixing record. RecordId links the line to its parent, and Index
 * gives its position. It holds the material's title, kind and type along with QtyHope, Qty and
 * Overproof, each stored exactly as passed. Unlike the client and setting entities, it is a plain
 * entity with no auditing and no soft delete, and it carries its own tenant id and server time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public class AsphaltMixingStationDetail : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        public Guid RecordId { get; set; }
        public DateTime ServerTime { get; set; }
        [MaxLength(64)] public string SourceId { get; set; }

        public int Index { get; set; }

        [MaxLength(64)] public string MaterialTitle { get; set; }

        [MaxLength(64)] public string MaterialKind { get; set; }
        public AsphaltMixingStationMaterialType MaterialType { get; set; }

        public double QtyHope { get; set; }
        public double Qty { get; set; }
        /// <summary>
        /// Overproof is not derived from QtyHope and Qty here. The constructor stores whatever
        /// value it is given.
        /// </summary>
        public double Overproof { get; set; }

        /// <summary>
        /// This protected constructor is used when the persistence layer materializes rows.
        /// </summary>
        protected AsphaltMixingStationDetail()
        {
        }

        public AsphaltMixingStationDetail(Guid id,
            Guid? tenantId,
            Guid recordId,
            DateTime serverTime,
            string sourceId,
            int index,
            string materialTitle,
            string materialKind,
            AsphaltMixingStationMaterialType materialType,
            double qtyHope,
            double qty,
            double overproof) : base(id)
        {
            TenantId = tenantId;
            RecordId = recordId;
            ServerTime = serverTime;
            SourceId = sourceId;
            Index = index;
            MaterialTitle = materialTitle;
            MaterialKind = materialKind;
            MaterialType = materialType;
            QtyHope = qtyHope;
            Qty = qty;
            Overproof = overproof;
        }
    }
}
