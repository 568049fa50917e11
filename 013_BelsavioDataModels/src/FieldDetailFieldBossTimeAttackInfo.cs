/*
 * Abstract base for the time-attack reservation on a field boss, with an alliance subtype and a
 * player subtype told apart by Discriminator. It holds BeginTime, the moment the reservation
 * opens. It compares, classifies and times itself against the current user and server time taken
 * from the injected sync repository. The static constructor registers the base type with its one
 * record field and its two child types, and New builds the matching subtype from a discriminator.
 * The record accessors expose only BeginTime at index 0.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public abstract class FieldDetailFieldBossTimeAttackInfo : IEquatable<FieldDetailFieldBossTimeAttackInfo>,
        IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set only through SetRepository. GetRelationship, IsProtected and RemainderProtectionTime
        /// all need it non-null.
        /// </summary>
        protected SyncRepository _inventories;

        protected MasterRepository _masters;

        public bool Equals(FieldDetailFieldBossTimeAttackInfo other)
        {
            bool result;
            // Expects a non-null other. Instances with different kinds or begin times are never
            // equal. Otherwise the alliance ids or user ids are compared, depending on the kind,
            // and the instance is cast to the subtype its Discriminator names.
            if (this.Discriminator != other.Discriminator || this.BeginTime != other.BeginTime)
            {
                result = false;
            }
            else
            {
                if (this.Discriminator == FieldDetailFieldBossTimeAttackInfoType.Alliance)
                {
                    int? id = ((FieldDetailFieldBossTimeAttackInfoAlliance) this).Alliance?.Id;
                    int? otherId = ((FieldDetailFieldBossTimeAttackInfoAlliance) other).Alliance?.Id;
                    // Equal only when both ids match and both are present, or both are missing.
                    // For example, 7 and 7 give true, 7 and null give false (7 against 0), and
                    // null and null give true.
                    result = (id.GetValueOrDefault() == otherId.GetValueOrDefault() && id.HasValue == otherId.HasValue);
                }
                else
                {
                    int? id = ((FieldDetailFieldBossTimeAttackInfoPlayer) this).User?.Id;
                    int? otherId = ((FieldDetailFieldBossTimeAttackInfoPlayer) other).User?.Id;
                    result = (id.GetValueOrDefault() == otherId.GetValueOrDefault() && id.HasValue == otherId.HasValue);
                }
            }

            return result;
        }

        public UserRelationship GetRelationship()
        {
            // Alliance reservations can only yield Allied or Other, and player reservations only
            // Self or Other.
            User user = this._inventories.User.Item;
            if (this.Discriminator == FieldDetailFieldBossTimeAttackInfoType.Alliance)
            {
                FieldDetailFieldBossTimeAttackInfoAlliance fieldDetailFieldBossTimeAttackInfoAlliance =
                    (FieldDetailFieldBossTimeAttackInfoAlliance) this;
                if (user.HasAlliance)
                {
                    int? allianceId = fieldDetailFieldBossTimeAttackInfoAlliance.Alliance?.Id;
                    int userAllianceId = user.Alliance.Id;
                    // The HasValue check stops a missing alliance id, which reads as 0, from
                    // matching a user alliance id of 0.
                    if (allianceId.GetValueOrDefault() == userAllianceId)
                    {
                        if (allianceId.HasValue)
                        {
                            return UserRelationship.Allied;
                        }
                    }
                }
            }
            else
            {
                FieldDetailFieldBossTimeAttackInfoPlayer fieldDetailFieldBossTimeAttackInfoPlayer =
                    (FieldDetailFieldBossTimeAttackInfoPlayer) this;
                int? ownerId = fieldDetailFieldBossTimeAttackInfoPlayer.User?.Id;
                int userId = user.Id;
                if (ownerId.GetValueOrDefault() == userId)
                {
                    if (ownerId.HasValue)
                    {
                        return UserRelationship.Self;
                    }
                }
            }

            return UserRelationship.Other;
        }

        public bool IsProtected
        {
            // Strictly later than now; at the exact begin moment the reservation is no longer
            // protected.
            get => this.BeginTime > this._inventories.Time.CurrentServerTime;
        }

        public TimeSpan RemainderProtectionTime
        {
            get
            {
                // Clamped at zero: with BeginTime 12:05, server time 12:00 gives five minutes, and
                // 12:06 gives zero instead of minus one minute.
                TimeSpan remainder = this.BeginTime - this._inventories.Time.CurrentServerTime;
                TimeSpan result;
                if (remainder.Ticks > 0L)
                {
                    result = remainder;
                }
                else
                {
                    result = TimeSpan.Zero;
                }

                return result;
            }
        }

        /// <summary>
        /// The base value is Alliance; Equals, GetRelationship and the casts inside them branch on
        /// this.
        /// </summary>
        public virtual FieldDetailFieldBossTimeAttackInfoType Discriminator
        {
            get => FieldDetailFieldBossTimeAttackInfoType.Alliance;
        }

        [RecordField("begin_time", false)]
        public DateTimeOffset BeginTime { get; set; }

        public FieldDetailFieldBossTimeAttackInfo()
        {
        }

        public FieldDetailFieldBossTimeAttackInfo(DateTimeOffset beginTime)
        {
            this.BeginTime = beginTime;
        }

        public static FieldDetailFieldBossTimeAttackInfo New(FieldDetailFieldBossTimeAttackInfoType disc)
        {
            FieldDetailFieldBossTimeAttackInfo result;
            // Only Player maps to the player subtype; every other value, including unknown ones,
            // produces the alliance subtype.
            if (disc == FieldDetailFieldBossTimeAttackInfoType.Player)
            {
                result = new FieldDetailFieldBossTimeAttackInfoPlayer();
            }
            else
            {
                result = new FieldDetailFieldBossTimeAttackInfoAlliance();
            }

            return result;
        }

        static FieldDetailFieldBossTimeAttackInfo()
        {
            IEnumerable<Type> childTypes = new Type[]
            {
                typeof(FieldDetailFieldBossTimeAttackInfoAlliance),
                typeof(FieldDetailFieldBossTimeAttackInfoPlayer)
            };
            // Registers begin_time as the base type's only field at index 0, along with the two
            // concrete child types.
            TypeRepository.Register(typeof(FieldDetailFieldBossTimeAttackInfo), new MergedBaseTypeInfo(
                typeof(FieldDetailFieldBossTimeAttackInfo),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(DateTimeOffset), "begin_time", 0, false)
                },
                625493117,
                childTypes,
                (Func<object, IRecordAccessor>) null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return this.BeginTime;
            }

            return null;
        }

        /// <summary>
        /// BeginTime has no numeric form, so every index gives default(Number) and SetNumber below
        /// ignores all input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }

            this.BeginTime = (DateTimeOffset) value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// Only stores the repository; this type has no child objects to pass it to.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }

        protected MasterRepository MasterRepository
        {
            get => this._masters;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
    }
}
