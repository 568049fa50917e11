/*
 * Describes one field resource in master data: display fields, level, a ParameterCode resource
 * type, a boss-resource flag and a lottery reward display ID. Eight fields are registered with
 * TypeRepository by name and index, and the explicit Get and Set map the same indexes 0–7 to
 * properties. After SetRepository supplies the MasterRepository, LotteryRewardDisplayMaster
 * resolves its ID on every access. The IIdentifiable identity packs ObjectId and Level with the
 * same formula as FieldBossMaster.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldResourceMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Null until SetRepository runs, so reading LotteryRewardDisplayMaster first throws
        /// NullReferenceException.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// ID
        /// </summary>
        public Int32 ObjectId {
            get;
            set;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public String Name {
            get;
            set;
        }
        /// <summary>
        /// 画像ID
        /// </summary>
        public Int32 ImageId {
            get;
            set;
        }
        /// <summary>
        /// 説明
        /// </summary>
        public String Description {
            get;
            set;
        }
        /// <summary>
        /// レベル
        /// </summary>
        public Int32 Level {
            get;
            set;
        }
        /// <summary>
        /// 資源種別
        /// </summary>
        public ParameterCode ResourceType {
            get;
            set;
        }
        /// <summary>
        /// ボス資源
        /// </summary>
        public Boolean IsBossResource {
            get;
            set;
        }
        /// <summary>
        /// 抽選報酬を表示するための抽選内容マスタID
        /// </summary>
        public Int32 LotteryRewardDisplayMasterId {
            get;
            set;
        }
        
        public FieldResourceMaster()
        {
        }
        
        public FieldResourceMaster(
            Int32 objectId,
            String name,
            Int32 imageId,
            String description,
            Int32 level,
            ParameterCode resourceType,
            Boolean isBossResource,
            Int32 lotteryRewardDisplayMasterId)
        {
            // Every argument is stored directly. There are no collections, so nothing is cloned.
            ObjectId = objectId;
            Name = name;
            ImageId = imageId;
            Description = description;
            Level = level;
            ResourceType = resourceType;
            IsBossResource = isBossResource;
            LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
        }
        
        /// <summary>
        /// The copy shares its string references with the source. Strings are immutable, so neither
        /// record can change the other's text. A null source throws NullReferenceException.
        /// </summary>
        public FieldResourceMaster(FieldResourceMaster x) : this(
            x.ObjectId,
            x.Name,
            x.ImageId,
            x.Description,
            x.Level,
            x.ResourceType,
            x.IsBossResource,
            x.LotteryRewardDisplayMasterId)
        {
        }
        
        static FieldResourceMaster()
        {
            // Unlike FieldBossMaster's flags, is_boss_resource is a plain Boolean, so the record
            // has no unset state for it.
            TypeRepository.Register(typeof(FieldResourceMaster), new ComplexTypeInfo(typeof(FieldResourceMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), "object_id", 0),
                    new RecordFieldInfo(typeof(String), "name", 1),
                    new RecordFieldInfo(typeof(Int32), "image_id", 2),
                    new RecordFieldInfo(typeof(String), "description", 3),
                    new RecordFieldInfo(typeof(Int32), "level", 4),
                    new RecordFieldInfo(typeof(ParameterCode), "resource_type", 5),
                    new RecordFieldInfo(typeof(Boolean), "is_boss_resource", 6),
                    new RecordFieldInfo(typeof(Int32), "lottery_reward_display_master_id", 7),
                }, 1479273630, New));
        }
        
        private static FieldResourceMaster New()
        {
            return new FieldResourceMaster();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ObjectId;
                case 1:
                    return Name;
                case 2:
                    return ImageId;
                case 3:
                    return Description;
                case 4:
                    return Level;
                case 5:
                    return ResourceType;
                case 6:
                    return IsBossResource;
                case 7:
                    return LotteryRewardDisplayMasterId;
            }
            // Indexes outside 0–7 return null.
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    ObjectId = (Int32)value;
                    break;
                case 1:
                    Name = (String)value;
                    break;
                case 2:
                    ImageId = (Int32)value;
                    break;
                case 3:
                    Description = (String)value;
                    break;
                case 4:
                    Level = (Int32)value;
                    break;
                case 5:
                    ResourceType = (ParameterCode)value;
                    break;
                case 6:
                    // IsBossResource is non-nullable, so a null value here throws
                    // NullReferenceException on unboxing, as nulls at the Int32 indexes do.
                    IsBossResource = (Boolean)value;
                    break;
                case 7:
                    LotteryRewardDisplayMasterId = (Int32)value;
                    break;
            }
        }
        
        // IDependent
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only stores the repository. No field here holds objects to pass it on to.
            _masters = repository;
        }
        
        
        // CustomCode
        
        public LotteryRewardDisplayMaster LotteryRewardDisplayMaster => _masters.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
        
        /// <summary>
        /// Recomputed on each read, so changing ObjectId or Level changes the identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)ToIdentity(ObjectId, Level);
        
        public static int ToIdentity(int objectId, int level)
        {
            // Same packing as FieldBossMaster: objectId 7 at level 2 gives 112 | 2 = 114. Level
            // keeps only its low four bits, so level 18 packs as 2 and also yields 114. objectId
            // loses its top four bits to the shift.
            return (objectId << 4) & -16 | level & 0xf;
        }
    }
}
