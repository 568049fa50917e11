/*
 * Defines an abstract record for consumable values: a shared VariationId, plus concrete kinds that
 * add their own fields, tied together by a discriminator. The base registers as a merged base type
 * listing six child types. The two children here each register their own field table, factory and
 * an index, and New(disc) creates the child for a given discriminator. Both children re-declare
 * IRecordAccessor, so index-based access on an instance reaches the child's switch, which repeats
 * variation_id at index 0 before its own fields.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract class ConsumableValueMaster : IRecordAccessor
    {
        /// <summary>
        /// The base default is Boost. Each child here overrides it with its own kind, and New maps
        /// the same values back to types.
        /// </summary>
        public virtual ConsumableValueMasterType Discriminator => ConsumableValueMasterType.Boost;

        public int VariationId { get; set; }

        public ConsumableValueMaster()
        {
        }

        public ConsumableValueMaster(int variationId)
        {
            VariationId = variationId;
        }

        public ConsumableValueMaster(ConsumableValueMaster x) : this(x.VariationId)
        {
        }

        /// <summary>
        /// Returns a fresh empty child for the discriminator. Any value not listed falls back to a
        /// Boost instance, so an unknown kind is not reported as an error.
        /// </summary>
        public static ConsumableValueMaster New(ConsumableValueMasterType disc)
        {
            switch (disc)
            {
                case ConsumableValueMasterType.Boost:
                    return new ConsumableValueMasterBoost();
                case ConsumableValueMasterType.Acquisition:
                    return new ConsumableValueMasterAcquisition();
                case ConsumableValueMasterType.Shortening:
                    return new ConsumableValueMasterShortening();
                case ConsumableValueMasterType.MarchShortening:
                    return new ConsumableValueMasterMarchShortening();
                case ConsumableValueMasterType.CapacityExtension:
                    return new ConsumableValueMasterCapacityExtension();
                case ConsumableValueMasterType.SummonFieldBoss:
                    return new ConsumableValueMasterSummonFieldBoss();
                default:
                    return new ConsumableValueMasterBoost();
            }
        }

        /// <summary>
        /// No factory is passed, since the abstract type cannot be created; the children array
        /// takes its place. Boost is first and Acquisition second, matching the 0 and 1 that their
        /// own registrations pass.
        /// </summary>
        static ConsumableValueMaster()
        {
            var fields = new[] { new RecordFieldInfo(typeof(int), "variation_id", 0) };
            var children = new[] { typeof(ConsumableValueMasterBoost), typeof(ConsumableValueMasterAcquisition), typeof(ConsumableValueMasterShortening), typeof(ConsumableValueMasterMarchShortening), typeof(ConsumableValueMasterCapacityExtension), typeof(ConsumableValueMasterSummonFieldBoss) };
            TypeRepository.Register(typeof(ConsumableValueMaster), new MergedBaseTypeInfo(typeof(ConsumableValueMaster), fields, -165735234, children, null));
        }

        object IRecordAccessor.Get(int index)
        {
            return index == 0 ? (object)VariationId : null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) VariationId = (int)value;
        }
    }

    public class ConsumableValueMasterBoost : ConsumableValueMaster, IRecordAccessor
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.Boost;

        public int EffectSeconds { get; set; }
        public int? Percentage { get; set; }

        public ConsumableValueMasterBoost()
        {
        }

        /// <summary>
        /// The base's parameterless constructor runs first, then VariationId is set through the
        /// inherited property.
        /// </summary>
        public ConsumableValueMasterBoost(int variationId, int effectSeconds, int? percentage)
        {
            VariationId = variationId;
            EffectSeconds = effectSeconds;
            Percentage = percentage;
        }

        public ConsumableValueMasterBoost(ConsumableValueMasterBoost x) : this(x.VariationId, x.EffectSeconds, x.Percentage)
        {
        }

        static ConsumableValueMasterBoost()
        {
            // variation_id repeats at index 0 so the child's table stands on its own; the child's
            // own fields follow from index 1.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "variation_id", 0),
                new RecordFieldInfo(typeof(int), "effect_seconds", 1),
                new RecordFieldInfo(typeof(int?), "percentage", 2),
            };
            TypeRepository.Register(typeof(ConsumableValueMasterBoost), new MergedChildTypeInfo(typeof(ConsumableValueMasterBoost), fields, -1219217045, new Func<object>(New), 0, null));
        }

        private static ConsumableValueMasterBoost New()
        {
            return new ConsumableValueMasterBoost();
        }

        /// <summary>
        /// Re-implements the interface for this class, covering the inherited VariationId at 0
        /// along with its own fields.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return VariationId;
                case 1: return EffectSeconds;
                case 2: return Percentage;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: VariationId = (int)value; break;
                case 1: EffectSeconds = (int)value; break;
                // Percentage is nullable, so Set accepts null here, while EffectSeconds must be a
                // boxed int.
                case 2: Percentage = (int?)value; break;
            }
        }
    }

    public class ConsumableValueMasterAcquisition : ConsumableValueMaster, IRecordAccessor
    {
        /// <summary>
        /// Reports Acquisition, so New rebuilds this type from the value it returns.
        /// </summary>
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.Acquisition;

        public long Quantity { get; set; }

        public ConsumableValueMasterAcquisition()
        {
        }

        public ConsumableValueMasterAcquisition(int variationId, long quantity)
        {
            VariationId = variationId;
            Quantity = quantity;
        }

        public ConsumableValueMasterAcquisition(ConsumableValueMasterAcquisition x) : this(x.VariationId, x.Quantity)
        {
        }

        static ConsumableValueMasterAcquisition()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "variation_id", 0),
                new RecordFieldInfo(typeof(long), "quantity", 1),
            };
            // Same pattern as Boost, but registered with 1 where Boost passes 0.
            TypeRepository.Register(typeof(ConsumableValueMasterAcquisition), new MergedChildTypeInfo(typeof(ConsumableValueMasterAcquisition), fields, -1848727720, new Func<object>(New), 1, null));
        }

        private static ConsumableValueMasterAcquisition New()
        {
            return new ConsumableValueMasterAcquisition();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return VariationId;
                case 1: return Quantity;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: VariationId = (int)value; break;
                // Quantity unboxes as long, so a boxed int passed here throws
                // InvalidCastException.
                case 1: Quantity = (long)value; break;
            }
        }
    }
}
