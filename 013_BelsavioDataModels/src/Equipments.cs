/*
 * Defines two concrete kinds of ConsumableValueMaster. Each reports its kind through the
 * overridden Discriminator and registers a MergedChildTypeInfo listing its own fields along with
 * VariationId, which is set through the base type. Generic code reaches these fields by index
 * through IRecordAccessor and, for the fields flagged true, through IRecordNumberAccessor. The
 * summon kind also takes a MasterRepository, keeps it in the _masters field and passes it on to
 * its bonus array.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
#pragma warning disable CS1591
namespace Belsavio.DataModels
{
    /// <summary>
    /// Adds only a duration in seconds to the shared variation id. Both fields are numeric, so all
    /// four accessors use indexes 0 and 1.
    /// </summary>
    public class ConsumableValueMasterShortening : ConsumableValueMaster, IRecordAccessor, IRecordNumberAccessor
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.Shortening;

        public int ShorteningSeconds { get; set; }

        public ConsumableValueMasterShortening() { }

        public ConsumableValueMasterShortening(
            int variationId,
            int shorteningSeconds)
        {
            this.VariationId = variationId;
            this.ShorteningSeconds = shorteningSeconds;
        }

        static ConsumableValueMasterShortening()
        {
            // variation_id is listed at index 0, so the inherited property is addressed by the
            // same index scheme as this class's own field.
            TypeRepository.Register(typeof(ConsumableValueMasterShortening), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterShortening),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"variation_id", 0, true),
                    new RecordFieldInfo(typeof(int), @"shortening_seconds", 1, true),
                },
                294431119,
                () => new ConsumableValueMasterShortening(),
                (int?)3,
                (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.VariationId;
                case 1:
                    return this.ShorteningSeconds;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.VariationId;
                case 1:
                    return this.ShorteningSeconds;
            }
            // Any index other than 0 or 1 yields default(Number), the same result an unknown index
            // gives in every record here.
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.VariationId = (int)value;
                    break;
                case 1:
                    this.ShorteningSeconds = (int)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.VariationId = (int)value;
                    break;
                case 1:
                    this.ShorteningSeconds = (int)value;
                    break;
            }
        }
    }
    /// <summary>
    /// Holds where a field boss may be summoned, which lottery table picks it, and a bonus array.
    /// The array is the only field without a numeric form.
    /// </summary>
    public class ConsumableValueMasterSummonFieldBoss : ConsumableValueMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.SummonFieldBoss;

        public SummonableAreaType SummonableArea { get; set; }

        public int SummonFieldBossLotteryTableMasterId { get; set; }

        public SummonBonus[] SummonBonuses { get; set; }

        public ConsumableValueMasterSummonFieldBoss() { }

        public ConsumableValueMasterSummonFieldBoss(
            int variationId,
            SummonableAreaType summonableArea,
            int summonFieldBossLotteryTableMasterId,
            SummonBonus[] summonBonuses)
        {
            this.VariationId = variationId;
            this.SummonableArea = summonableArea;
            this.SummonFieldBossLotteryTableMasterId = summonFieldBossLotteryTableMasterId;
            this.SummonBonuses = summonBonuses;
        }

        static ConsumableValueMasterSummonFieldBoss()
        {
            // summon_bonuses at index 3 is flagged false, which matches its absence from GetNumber
            // and SetNumber below.
            TypeRepository.Register(typeof(ConsumableValueMasterSummonFieldBoss), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterSummonFieldBoss),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"variation_id", 0, true),
                    new RecordFieldInfo(typeof(SummonableAreaType), @"summonable_area", 1, true),
                    new RecordFieldInfo(typeof(int), @"summon_field_boss_lottery_table_master_id", 2, true),
                    new RecordFieldInfo(typeof(SummonBonus[]), @"summon_bonuses", 3, false),
                },
                -434031040,
                () => new ConsumableValueMasterSummonFieldBoss(),
                (int?)7,
                (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.VariationId;
                case 1:
                    return this.SummonableArea;
                case 2:
                    return this.SummonFieldBossLotteryTableMasterId;
                case 3:
                    return this.SummonBonuses;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.VariationId;
                case 1:
                    // The enum goes out as its int value. For example, a member whose value is 2
                    // becomes the Number 2.
                    return (int)this.SummonableArea;
                case 2:
                    return this.SummonFieldBossLotteryTableMasterId;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.VariationId = (int)value;
                    break;
                case 1:
                    this.SummonableArea = (SummonableAreaType)value;
                    break;
                case 2:
                    this.SummonFieldBossLotteryTableMasterId = (int)value;
                    break;
                case 3:
                    // A null value clears the bonuses. A boxed value of another array type throws
                    // InvalidCastException.
                    this.SummonBonuses = (SummonBonus[])value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.VariationId = (int)value;
                    break;
                case 1:
                    // Converting back goes through int first. C# accepts any int for an enum, so a
                    // value with no named member is stored as it is rather than rejected.
                    this.SummonableArea = (SummonableAreaType)(int)value;
                    break;
                case 2:
                    this.SummonFieldBossLotteryTableMasterId = (int)value;
                    break;
            }
        }
        /// <summary>
        /// The repository is stored before the array is checked, so _masters is set even when
        /// SummonBonuses is null. A null array simply receives nothing.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.SummonBonuses != null) this.SummonBonuses.SetRepository(repository);
        }
    }
}
