/*
 * Models a normal daily login bonus, with the same six fields as the first-time daily variant: the
 * common login-bonus fields plus a DailyReward array. The static constructor registers the layout
 * with TypeRepository under its own constants and factory. The explicit accessors expose the
 * fields by index, with numeric access limited to the four flagged fields. SetRepository stores
 * the repository in the inherited field and forwards it to the daily rewards when they are
 * present.
 */
using System;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoginBonusMasterNormalDaily))]
namespace Belsavio.DataModels
{
    public class LoginBonusMasterNormalDaily: LoginBonusMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        static LoginBonusMasterNormalDaily()
        {
            // Field names, types, indices and flags all match LoginBonusMasterFirstTimeDaily. A
            // change here likely needs the same change there, or the two layouts drift apart.
            TypeRepository.Register(typeof(LoginBonusMasterNormalDaily),
                new MergedChildTypeInfo(typeof(LoginBonusMasterNormalDaily), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(Boolean), "is_enable", 1, true),
        new RecordFieldInfo(typeof(Int32), "order", 2, true),
        new RecordFieldInfo(typeof(String), "name", 3, false),
        new RecordFieldInfo(typeof(Int32), "image_id", 4, true),
        new RecordFieldInfo(typeof(DailyReward[]), "daily_rewards", 5, false),

                },
                    -669654909,
                    () => new LoginBonusMasterNormalDaily(),
                    2,
                    null
                ));
        }

        /// <summary>
        /// The only member besides the registration that tells this type apart from the first-time
        /// daily variant.
        /// </summary>
        public override LoginBonusMasterType Discriminator => LoginBonusMasterType.NormalDaily;

        public DailyReward[] DailyRewards { get; set; }
        public LoginBonusMasterNormalDaily()
        {
        }

        public LoginBonusMasterNormalDaily(Int32 id, Boolean isEnable, Int32 order, String name, Int32 imageId, DailyReward[] dailyRewards)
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
        /// Get(5) returns the array reference itself, so changes made through it affect this
        /// object.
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
        /// Name and DailyRewards are not numeric, so indices 3 and 5 fall to default.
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
        /// A mismatched boxed type throws InvalidCastException. An unknown index changes nothing.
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
        /// The same implicit conversions from Number to Int32 and to Boolean are used as in the
        /// other login bonus types.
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
        /// Forwarding happens once, at call time, so the repository reaches DailyRewards only if
        /// the array is assigned before this runs.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            base._masters = repository;
            if (DailyRewards != null) DailyRewards.SetRepository(repository);
        }
    }
}
