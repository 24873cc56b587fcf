/*
 * Stores per-client recipe settings. For one client id and recipe name it holds a layer index,
 * four bounds that mirror the like-named fields on the alarm setting entity, and three families of
 * doubles with suffixed variants. A free-text AutoSettings string and a remark sit alongside them.
 * The public constructor copies each value in the order of its parameter list, and only one
 * property is left out of that list.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Roller.Enums;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients
{
    public class AsphaltMixingStationClientRecipe : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        [Required] public Guid ClientId { get; set; }

        /// <summary>
        /// The recipe name is required and at most 64 characters. Together with ClientId it forms
        /// the pair that the recipe repository's GetAsync takes as its arguments.
        /// </summary>
        [MaxLength(64)] [Required] public string Recipe { get; set; }

        /// <summary>
        /// This enum comes from the Roller namespace, so the same layer values are shared with that
        /// module.
        /// </summary>
        public RollerLayerIndex LayerIndex { get; set; }

        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }

        /// <summary>
        /// YouShiBi has no constructor parameter, so it stays 0 on a newly constructed recipe until
        /// something sets it after construction.
        /// </summary>
        public double YouShiBi { get; set; }
        /// <summary>
        /// The suffixed variants FC, FZ, FG, C, Z and G, here and in the GuLiao and KuangFen groups
        /// below, are each filled from a constructor parameter of the same name.
        /// </summary>
        public double YouShiBiFC { get; set; }

        public double YouShiBiFZ { get; set; }

        public double YouShiBiFG { get; set; }

        public double YouShiBiC { get; set; }

        public double YouShiBiZ { get; set; }

        public double YouShiBiG { get; set; }
        public double GuLiaoFC { get; set; }

        public double GuLiaoFZ { get; set; }

        public double GuLiaoFG { get; set; }

        public double GuLiaoC { get; set; }

        public double GuLiaoZ { get; set; }

        public double GuLiaoG { get; set; }

        public double KuangFenFC { get; set; }

        public double KuangFenFZ { get; set; }

        public double KuangFenFG { get; set; }

        public double KuangFenC { get; set; }

        public double KuangFenZ { get; set; }

        public double KuangFenG { get; set; }

        [MaxLength(256)] public string Remark { get; set; }

        /// <summary>
        /// AutoSettings is a string of at most 1024 characters that this entity stores without
        /// parsing.
        /// </summary>
        [MaxLength(1024)] public string AutoSettings { get; set; }

        protected AsphaltMixingStationClientRecipe()
        {
        }

        /// <summary>
        /// All eighteen suffixed doubles are positional and share one type, so a swapped pair of
        /// arguments still compiles and lands in the wrong property.
        /// </summary>
        public AsphaltMixingStationClientRecipe(
            Guid id,
            Guid? tenantId,
            Guid clientId,
            string recipe,
            RollerLayerIndex layerIndex,
            double maxAsphaltContent,
            double minAsphaltContent,
            double maxRollerTemperature,
            double minRollerTemperature,
            double youShiBiFC,
            double youShiBiFZ,
            double youShiBiFG,
            double youShiBiC,
            double youShiBiZ,
            double youShiBiG,
            double guLiaoFC,
            double guLiaoFZ,
            double guLiaoFG,
            double guLiaoC,
            double guLiaoZ,
            double guLiaoG,
            double kuangFenFC,
            double kuangFenFZ,
            double kuangFenFG,
            double kuangFenC,
            double kuangFenZ,
            double kuangFenG,
            string remark,
            string autoSettings
        ) : base(id)
        {
            TenantId = tenantId;
            ClientId = clientId;
            Recipe = recipe;
            LayerIndex = layerIndex;
            MaxAsphaltContent = maxAsphaltContent;
            MinAsphaltContent = minAsphaltContent;
            MaxRollerTemperature = maxRollerTemperature;
            MinRollerTemperature = minRollerTemperature;
            YouShiBiFC = youShiBiFC;
            YouShiBiFZ = youShiBiFZ;
            YouShiBiFG = youShiBiFG;
            YouShiBiC = youShiBiC;
            YouShiBiZ = youShiBiZ;
            YouShiBiG = youShiBiG;
            GuLiaoFC = guLiaoFC;
            GuLiaoFZ = guLiaoFZ;
            GuLiaoFG = guLiaoFG;
            GuLiaoC = guLiaoC;
            GuLiaoZ = guLiaoZ;
            GuLiaoG = guLiaoG;
            KuangFenFC = kuangFenFC;
            KuangFenFZ = kuangFenFZ;
            KuangFenFG = kuangFenFG;
            KuangFenC = kuangFenC;
            KuangFenZ = kuangFenZ;
            KuangFenG = kuangFenG;
            Remark = remark;
            AutoSettings = autoSettings;
        }
    }
}
