/*
 * Models a first-time daily login bonus: the common login-bonus fields plus an array of
 * DailyReward at index 5. The static constructor registers the six fields with TypeRepository and
 * a factory. The accessors map indices 0–5 onto properties, with the number path covering id, the
 * enabled flag, order and image id. SetRepository keeps the repository in the inherited field and
 * passes it to the daily rewards array when one is present. Its field layout is the same as the
 * normal daily variant's. Only the discriminator and the registration constants differ.
 */
using System;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoginBonusMasterFirstTimeDaily))]
namespace Belsavio.DataModels
{
    public class LoginBonusMasterFirstTimeDaily: LoginBonusMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        static LoginBonusMasterFirstTimeDaily()
        {
            // daily_rewards is an array with a false flag, so the number accessors skip index 5.
            TypeRepository.Register(typeof(LoginBonusMasterFirstTimeDaily),
                new MergedChildTypeInfo(typeof(LoginBonusMasterFirstTimeDaily), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(Boolean), "is_enable", 1, true),
        new RecordFieldInfo(typeof(Int32), "order", 2, true),
        new RecordFieldInfo(typeof(String), "name", 3, false),
        new RecordFieldInfo(typeof(Int32), "image_id", 4, true),
        new RecordFieldInfo(typeof(DailyReward[]), "daily_rewards", 5, false),

                },
                    1094914315,
                    () => new LoginBonusMasterFirstTimeDaily(),
                    1,
                    null
                ));
        }

        /// <summary>
        /// Separates this type from LoginBonusMasterNormalDaily, whose stored fields are otherwise
        /// identical.
        /// </summary>
        public override LoginBonusMasterType Discriminator => LoginBonusMasterType.FirstTimeDaily;

        public DailyReward[] DailyRewards { get; set; }
        public LoginBonusMasterFirstTimeDaily()
        {
        }

        public LoginBonusMasterFirstTimeDaily(Int32 id, Boolean isEnable, Int32 order, String name, Int32 imageId, DailyReward[] dailyRewards)
        {
            this.Id = id;
            this.IsEnable = isEnable;
            this.Order = order;
            this.Name = name;
            this.ImageId = imageId;
            this.DailyRewards = dailyRewards;
        }

        #region IRecordAccessor Members

        /// <summary>
        /// An index outside 0–5 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 1: return IsEnable;
        case 2: return Order;
        case 3: return Name;
        case 4: return ImageId;
        case 5: return DailyRewards;

                default: return null;
            }
        }
        /// <summary>
        /// For example, GetNumber(3) returns default because Name is a string, and GetNumber(1)
        /// returns the enabled flag as a Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 1: return IsEnable;
        case 2: return Order;
        case 4: return ImageId;

                default: return default;
            }
        }

        /// <summary>
        /// Index 5 takes null or a DailyReward[] only. Null for the Int32 or Boolean indices throws
        /// NullReferenceException on unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (Int32)value; break;
        case 1: IsEnable = (Boolean)value; break;
        case 2: Order = (Int32)value; break;
        case 3: Name = (String)value; break;
        case 4: ImageId = (Int32)value; break;
        case 5: DailyRewards = (DailyReward[])value; break;

            }
        }
        /// <summary>
        /// Assigning a Number to IsEnable depends on an implicit conversion from Number to Boolean.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
        case 1: IsEnable = value; break;
        case 2: Order = value; break;
        case 4: ImageId = value; break;

            }
        }
        #endregion
        /// <summary>
        /// Call this after DailyRewards is set. The array is checked for null at call time, and a
        /// later assignment is not given the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            base._masters = repository;
            if (DailyRewards != null) DailyRewards.SetRepository(repository);
        }
    }
}
