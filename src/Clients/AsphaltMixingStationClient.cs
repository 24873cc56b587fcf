/*
 * Represents a mixing station device registered for a tenant and identified by its device number.
 * It links optionally to an alarm setting and to four message groups. It also keeps phone numbers,
 * a remark and an auto-recipe flag. GetDefault builds an in-memory placeholder from a device
 * number alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients
{
    public class AsphaltMixingStationClient : FullAuditedEntity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        [MaxLength(256)] public string Name { get; set; }

        [MaxLength(64)] public string DeviceNo { get; set; }

        [MaxLength(64)] public string TempDeviceNo { get; set; }
        [MaxLength(2048)] public string PhoneNumbers { get; set; }

        //报警设置Id
        public Guid? AlarmSettingId { get; set; }

        //消息组ID
        public Guid? MessageGroupId { get; set; }
        public Guid? MessageGroupId_C { get; set; }
        public Guid? MessageGroupId_Z { get; set; }
        public Guid? MessageGroupId_G { get; set; }

        [MaxLength(2048)] public string Remark { get; set; }


        public bool IsAutoRecipe { get; set; }

        protected AsphaltMixingStationClient()
        {
        }

        /// <summary>
        /// Unlike the property order, phoneNumbers comes after the four message group ids in this
        /// list. isAutoRecipe is optional and defaults to false.
        /// </summary>
        public AsphaltMixingStationClient(
            Guid id,
            Guid? tenantId,
            string name,
            string deviceNo,
            string tempDeviceNo,
            Guid? alarmSettingId,
            Guid? messageGroupId,
            Guid? messageGroupId_C,
            Guid? messageGroupId_Z,
            Guid? messageGroupId_G,
            string phoneNumbers,
            string remark,
            bool isAutoRecipe = false
        ) : base(id)
        {
            TenantId = tenantId;
            Name = name;
            DeviceNo = deviceNo;
            TempDeviceNo = tempDeviceNo;
            PhoneNumbers = phoneNumbers;
            AlarmSettingId = alarmSettingId;
            MessageGroupId = messageGroupId;
            MessageGroupId_C = messageGroupId_C;
            MessageGroupId_Z = messageGroupId_Z;
            MessageGroupId_G = messageGroupId_G;
            Remark = remark;
            IsAutoRecipe = isAutoRecipe;
        }

        /// <summary>
        /// Uses the protected constructor, so Id stays Guid.Empty and TenantId null. Name is a copy
        /// of the device number. IsDeleted is true, so ABP's soft-delete filter excludes the
        /// placeholder from normal queries if it is ever saved.
        /// </summary>
        public static AsphaltMixingStationClient GetDefault(string deviceNo)
        {
            return new AsphaltMixingStationClient()
            {
                DeviceNo = deviceNo,
                Name = deviceNo,
                IsDeleted = true,
            };
        }
    }
}
