/*
 * Models a collaboration login bonus: the common login-bonus fields (id, enabled flag, order,
 * name, image id) plus one nested LoginBonusFixedRewards. Its static constructor registers the six
 * indexed fields with TypeRepository and a factory. The accessors map indices 0–5 onto properties,
 * and the number accessors handle the four flagged fields, including the Boolean at index 1.
 * SetRepository stores the repository in the inherited field and pushes it down to the nested
 * rewards object.
 */
using System;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoginBonusMasterCollaboration))]
namespace Belsavio.DataModels
{
    public class LoginBonusMasterCollaboration: LoginBonusMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        static LoginBonusMasterCollaboration()
        {
            // Index 5 holds a complex type. Its flag is false, so it reaches only the object
            // accessors.
            TypeRepository.Register(typeof(LoginBonusMasterCollaboration),
                new MergedChildTypeInfo(typeof(LoginBonusMasterCollaboration), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(Boolean), "is_enable", 1, true),
        new RecordFieldInfo(typeof(Int32), "order", 2, true),
        new RecordFieldInfo(typeof(String), "name", 3, false),
        new RecordFieldInfo(typeof(Int32), "image_id", 4, true),
        new RecordFieldInfo(typeof(LoginBonusFixedRewards), "fixed_rewards", 5, false),

                },
                    2046283813,
                    () => new LoginBonusMasterCollaboration(),
                    7,
                    null
                ));
        }

        /// <summary>
        /// Unlike the daily variants, this type carries one fixed reward bundle and not an array of
        /// daily rewards.
        /// </summary>
        public override LoginBonusMasterType Discriminator => LoginBonusMasterType.Collaboration;

        public LoginBonusFixedRewards FixedRewards { get; set; }
        public LoginBonusMasterCollaboration()
        {
        }

        public LoginBonusMasterCollaboration(Int32 id, Boolean isEnable, Int32 order, String name, Int32 imageId, LoginBonusFixedRewards fixedRewards)
        {
            this.Id = id;
            this.IsEnable = isEnable;
            this.Order = order;
            this.Name = name;
            this.ImageId = imageId;
            this.FixedRewards = fixedRewards;
        }

        #region IRecordAccessor Members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 1: return IsEnable;
        case 2: return Order;
        case 3: return Name;
        case 4: return ImageId;
        case 5: return FixedRewards;

                default: return null;
            }
        }
        /// <summary>
        /// IsEnable goes through Number as well. This relies on Number converting to and from
        /// Boolean, just as it does for the Int32 fields.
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
        /// Index 1 needs a boxed bool, so passing a boxed int there throws InvalidCastException.
        /// Index 5 stores null as is.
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
        case 5: FixedRewards = (LoginBonusFixedRewards)value; break;

            }
        }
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
        /// Order matters: call this after FixedRewards is assigned. It forwards only when
        /// FixedRewards is non-null, so a bundle set afterwards does not get the repository from
        /// this call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            base._masters = repository;
            if (FixedRewards != null) FixedRewards.SetRepository(repository);
        }
    }
}
