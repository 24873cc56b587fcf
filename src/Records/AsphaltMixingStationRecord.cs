/*
 * Stores one batch record from a mixing station device. It holds identifiers, record and server
 * times, quantities, asphalt content and five temperatures. It also holds the outcome of alarm
 * checks for three measures (YSB, GL, KF), each with a level and a setting string. The constructor
 * derives MaxAlarmLevel from the three levels and opens every record with its close-out fields
 * cleared. It is a plain, tenant-scoped entity without auditing, tied to a client by ClientId and
 * DeviceNo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public class AsphaltMixingStationRecord : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }
        public Guid ClientId { get; set; }

        [MaxLength(64)] public string DeviceNo { get; set; }

        public DateTime ServerTime { get; set; }
        [MaxLength(64)] public string SourceId { get; set; }
        public DateTime RecordTime { get; set; }

        [MaxLength(64)] public string BatchNo { get; set; }

        [MaxLength(256)] public string ProjectName { get; set; }

        [MaxLength(64)] public string Recipe { get; set; }

        public double EachQty { get; set; }
        public double Qty { get; set; }
        public double AsphaltQty { get; set; }
        public double AsphaltContent { get; set; }
        /// <summary>
        /// DesignAsphaltContent has no constructor parameter and starts at 0. It is the only
        /// content value that the caller must set after construction.
        /// </summary>
        public double DesignAsphaltContent { get; set; }

        [MaxLength(256)] public string Remark { get; set; }

        [MaxLength(64)] public string Oper { get; set; }


        public int MixTime { get; set; }

        public double AsphaltTemperature { get; set; }
        public double Temperature { get; set; }
        public double WarehouseTemperature { get; set; }
        public double RollerTemperature { get; set; }
        public double FlueBagTemperature { get; set; }


        /// <summary>
        /// Each measure pairs a level with a setting string of up to 128 characters. The
        /// constructor combines the three levels into MaxAlarmLevel.
        /// </summary>
        public AsphaltMixingStationAlarmLevel AlarmLevelYSB { get; set; }

        [MaxLength(128)] public string AlarmSettingYSB { get; set; }

        public AsphaltMixingStationAlarmLevel AlarmLevelGL { get; set; }

        [MaxLength(128)] public string AlarmSettingGL { get; set; }

        public AsphaltMixingStationAlarmLevel AlarmLevelKF { get; set; }

        [MaxLength(128)] public string AlarmSettingKF { get; set; }

        /// <summary>
        /// Set in the constructor and by CheckAlarmAsync; changing one of the three levels elsewhere
        /// leaves this value stale unless it is recomputed.
        /// </summary>
        public AsphaltMixingStationAlarmLevel MaxAlarmLevel { get; set; }

        public bool IsQualified { get; set; }
        public AsphaltMixingStationAlarmType AlarmType { get; set; }

        /// <summary>
        /// SettingId and the two content bounds are copied into the record as values. A later
        /// change to the referenced setting does not alter what this record stores.
        /// </summary>
        public Guid? SettingId { get; set; }

        public double SettingMaxAsphaltContent { get; set; }
        public double SettingMinAsphaltContent { get; set; }
        /// <summary>
        /// IsClosed, CloserId, CloserName, CloseTime, Reason, TreatmentMethod and Result together
        /// form the close-out state, and the constructor resets all of them.
        /// </summary>
        public bool IsClosed { get; set; }
        public Guid? CloserId { get; set; }

        [MaxLength(64)] public string CloserName { get; set; }
        /// <summary>
        /// CloseTime is non-nullable, so an unclosed record gets DateTime.MinValue from the
        /// constructor instead of null.
        /// </summary>
        public DateTime CloseTime { get; set; }

        [MaxLength(512)] public string Reason { get; set; }

        [MaxLength(512)] public string TreatmentMethod { get; set; }

        [MaxLength(512)] public string Result { get; set; }

        /// <summary>
        /// SmsSendTime and SmsPhoneNumbers are taken from the caller. The constructor does not
        /// reset them the way it resets the close-out fields.
        /// </summary>
        public DateTime SmsSendTime { get; set; }

        [MaxLength(512)] public string SmsPhoneNumbers { get; set; }

        protected AsphaltMixingStationRecord()
        {
        }

        /// <summary>
        /// The parameters interleave each alarm level with its setting string and end with the
        /// qualification, setting and SMS values. Many neighbours share a type, so arguments must
        /// follow this exact order.
        /// </summary>
        public AsphaltMixingStationRecord(Guid id,
            Guid? tenantId,
            Guid clientId,
            string deviceNo,
            DateTime serverTime,
            string sourceId,
            DateTime recordTime,
            string batchNo,
            string projectName,
            string recipe,
            double eachQty,
            double qty,
            double asphaltQty,
            double asphaltContent,
            string remark,
            string oper,
            int mixTime,
            double asphaltTemperature,
            double temperature,
            double warehouseTemperature,
            double rollerTemperature,
            double flueBagTemperature,
            AsphaltMixingStationAlarmLevel alarmLevelYSB,
            string alarmSettingYSB, AsphaltMixingStationAlarmLevel alarmLevelGL, string alarmSettingGL,
            AsphaltMixingStationAlarmLevel alarmLevelKF,
            string alarmSettingKF,
            bool isQualified, AsphaltMixingStationAlarmType alarmType, Guid? settingId, double settingMaxAsphaltContent,
            double settingMinAsphaltContent, DateTime smsSendTime, string smsPhoneNumbers) : base(id)
        {
            TenantId = tenantId;
            ClientId = clientId;
            DeviceNo = deviceNo;
            ServerTime = serverTime;
            SourceId = sourceId;
            RecordTime = recordTime;
            BatchNo = batchNo;
            ProjectName = projectName;
            Recipe = recipe;
            EachQty = eachQty;
            Qty = qty;
            AsphaltQty = asphaltQty;
            AsphaltContent = asphaltContent;
            Remark = remark;
            Oper = oper;
            MixTime = mixTime;
            AsphaltTemperature = asphaltTemperature;
            Temperature = temperature;
            WarehouseTemperature = warehouseTemperature;
            RollerTemperature = rollerTemperature;
            FlueBagTemperature = flueBagTemperature;
            AlarmLevelYSB = alarmLevelYSB;
            AlarmLevelGL = alarmLevelGL;
            AlarmLevelKF = alarmLevelKF;
            // Levels are compared by their numeric values. For example, with YSB 1, GL 0 and KF 2,
            // Math.Max(Math.Max(1, 0), 2) gives 2, which is cast back to the enum.
            MaxAlarmLevel = (AsphaltMixingStationAlarmLevel)Math.Max(
                Math.Max((byte)AlarmLevelYSB, (byte)AlarmLevelGL), (byte)AlarmLevelKF);
            AlarmSettingYSB = alarmSettingYSB;
            AlarmSettingGL = alarmSettingGL;
            AlarmSettingKF = alarmSettingKF;
            IsQualified = isQualified;
            AlarmType = alarmType;
            SettingId = settingId;
            SettingMaxAsphaltContent = settingMaxAsphaltContent;
            SettingMinAsphaltContent = settingMinAsphaltContent;
            SmsSendTime = smsSendTime;
            SmsPhoneNumbers = smsPhoneNumbers;
            // A new record always starts open, whatever the caller passes, so closing it has to be
            // a separate step after construction.
            IsClosed = false;
            CloserId = null;
            CloserName = null;
            CloseTime = DateTime.MinValue;
            Reason = null;
            TreatmentMethod = null;
            Result = null;
        }
    }
}
