/*
 * Describes one field boss in master data: display fields, level, life, energy, type codes, two
 * optional flags, a lottery reward display ID and alliance gift IDs. Thirteen fields are
 * registered with TypeRepository by name and index. The explicit Get and Set map the same indexes
 * to properties, including the internal RequiredEnergy. After SetRepository supplies the
 * MasterRepository, the two lookup properties resolve IDs through it on each access, and the
 * IIdentifiable identity packs ObjectId and Level into one int.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class FieldBossMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Set only by SetRepository. Both lookup properties dereference it, so they throw
        /// NullReferenceException if read before it is set.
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
        /// 最大ライフ
        /// </summary>
        public Int32 MaxLife {
            get;
            set;
        }
        /// <summary>
        /// アプリ上必要なエネルギー
        /// </summary>
        internal Int32 RequiredEnergy {
            get;
            set;
        }
        /// <summary>
        /// ボスタイプ
        /// </summary>
        public Int32 BossType {
            get;
            set;
        }
        /// <summary>
        /// 属性
        /// </summary>
        public Int32 WeaponType {
            get;
            set;
        }
        /// <summary>
        /// 同盟限定ボス
        /// </summary>
        public Boolean? IsUniqueBoss {
            get;
            set;
        }
        /// <summary>
        /// アウェイク開放モンスター
        /// </summary>
        public Boolean? IsAwakening {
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
        /// <summary>
        /// 同盟加護マスタID（代表1種）
        /// </summary>
        public Int32[] AllianceGiftMasterIds {
            get;
            set;
        }
        
        public FieldBossMaster()
        {
        }
        
        public FieldBossMaster(
            Int32 objectId,
            String name,
            Int32 imageId,
            String description,
            Int32 level,
            Int32 maxLife,
            Int32 requiredEnergy,
            Int32 bossType,
            Int32 weaponType,
            Boolean? isUniqueBoss,
            Boolean? isAwakening,
            Int32 lotteryRewardDisplayMasterId,
            IEnumerable<Int32> allianceGiftMasterIds)
        {
            ObjectId = objectId;
            Name = name;
            ImageId = imageId;
            Description = description;
            Level = level;
            MaxLife = maxLife;
            RequiredEnergy = requiredEnergy;
            BossType = bossType;
            WeaponType = weaponType;
            // The two flags are Boolean?, so null passes through unchanged. The Int32 fields have
            // no such unset state.
            IsUniqueBoss = isUniqueBoss;
            IsAwakening = isAwakening;
            LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
            // A null ID sequence leaves AllianceGiftMasterIds null. Otherwise the values are
            // copied into a new array, so the caller's collection is not shared.
            if (allianceGiftMasterIds != null)
                AllianceGiftMasterIds = allianceGiftMasterIds.ToArray();
        }
        
        /// <summary>
        /// Routed through the main constructor, so the copy gets its own AllianceGiftMasterIds
        /// array. A null source throws NullReferenceException.
        /// </summary>
        public FieldBossMaster(FieldBossMaster x) : this(
            x.ObjectId,
            x.Name,
            x.ImageId,
            x.Description,
            x.Level,
            x.MaxLife,
            x.RequiredEnergy,
            x.BossType,
            x.WeaponType,
            x.IsUniqueBoss,
            x.IsAwakening,
            x.LotteryRewardDisplayMasterId,
            x.AllianceGiftMasterIds)
        {
        }
        
        static FieldBossMaster()
        {
            // Field order here matches the case numbers in Get and Set. Index 6, required_energy,
            // is read and written there even though the property is internal.
            TypeRepository.Register(typeof(FieldBossMaster), new ComplexTypeInfo(typeof(FieldBossMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), "object_id", 0),
                    new RecordFieldInfo(typeof(String), "name", 1),
                    new RecordFieldInfo(typeof(Int32), "image_id", 2),
                    new RecordFieldInfo(typeof(String), "description", 3),
                    new RecordFieldInfo(typeof(Int32), "level", 4),
                    new RecordFieldInfo(typeof(Int32), "max_life", 5),
                    new RecordFieldInfo(typeof(Int32), "required_energy", 6),
                    new RecordFieldInfo(typeof(Int32), "boss_type", 7),
                    new RecordFieldInfo(typeof(Int32), "weapon_type", 8),
                    new RecordFieldInfo(typeof(Boolean?), "is_unique_boss", 9),
                    new RecordFieldInfo(typeof(Boolean?), "is_awakening", 10),
                    new RecordFieldInfo(typeof(Int32), "lottery_reward_display_master_id", 11),
                    new RecordFieldInfo(typeof(Int32[]), "alliance_gift_master_ids", 12),
                }, 1336590508, New));
        }
        
        private static FieldBossMaster New()
        {
            return new FieldBossMaster();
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
                    return MaxLife;
                case 6:
                    return RequiredEnergy;
                case 7:
                    return BossType;
                case 8:
                    return WeaponType;
                case 9:
                    return IsUniqueBoss;
                case 10:
                    return IsAwakening;
                case 11:
                    return LotteryRewardDisplayMasterId;
                case 12:
                    return AllianceGiftMasterIds;
            }
            // Indexes beyond 12 return null.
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
                    MaxLife = (Int32)value;
                    break;
                case 6:
                    RequiredEnergy = (Int32)value;
                    break;
                case 7:
                    BossType = (Int32)value;
                    break;
                case 8:
                    WeaponType = (Int32)value;
                    break;
                case 9:
                    // Only the Boolean? fields at 9 and 10 and the reference-typed fields accept
                    // null. Unboxing null at an Int32 index throws NullReferenceException.
                    IsUniqueBoss = (Boolean?)value;
                    break;
                case 10:
                    IsAwakening = (Boolean?)value;
                    break;
                case 11:
                    LotteryRewardDisplayMasterId = (Int32)value;
                    break;
                case 12:
                    AllianceGiftMasterIds = (Int32[])value;
                    break;
            }
        }
        
        // IDependent
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only stores the repository. No field here holds objects that take it on.
            _masters = repository;
        }
        
        
        // CustomCode
        
        public LotteryRewardDisplayMaster LotteryRewardDisplayMaster => _masters.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
        
        /// <summary>
        /// Deferred: nothing is looked up until the result is enumerated, and each enumeration
        /// calls GetAllianceGift again for every ID through the current _masters. A null
        /// AllianceGiftMasterIds makes Select throw ArgumentNullException as soon as the property
        /// is read.
        /// </summary>
        public IEnumerable<AllianceGiftMaster> AllianceGiftMaster => AllianceGiftMasterIds.Select(x => _masters.GetAllianceGift(x));
        
        /// <summary>
        /// Recomputed from ObjectId and Level on each read, so changing either property changes the
        /// identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)ToIdentity(ObjectId, Level);
        
        /// <summary>
        /// Shifts objectId left four bits and places the low four bits of level underneath; for
        /// example, objectId 3 at level 5 gives 48 | 5 = 53. Only levels 0–15 stay distinct, since
        /// level 17 contributes 17 &amp; 15 = 1, the same as level 1. The shift also drops
        /// objectId's top four bits, and because &amp; binds tighter than |, both masks apply
        /// before the OR.
        /// </summary>
        public static int ToIdentity(int objectId, int level)
        {
            return (objectId << 4) & -16 | level & 0xf;
        }
    }
}
