/*
 * Models a polymorphic master record whose concrete kind is selected by a
 * ConsumableValueMasterType discriminator. The abstract base holds VariationId at field index 0.
 * New maps a discriminator to a fresh subclass instance, and the base registers itself as a merged
 * base type that lists eight child types. Acquisition, MarchShortening, CapacityExtension and
 * CaptureDummyValiant each register their full field list with a discriminator value and a
 * factory. They also re-implement the accessor interfaces so that index-based access reaches their
 * extra fields. The master repository is stored once on the base for every kind.
 */
using GeneratedCommon;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public abstract class ConsumableValueMaster
        : IRecordAccessor
        , IRecordNumberAccessor
        , IDependent<MasterRepository>
    {
        /// <summary>
        /// Set only by IDependent&lt;MasterRepository&gt;.SetRepository. Subclasses read it through
        /// the protected MasterRepository property and see null before that call.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// The base answers Boost. Acquisition, MarchShortening, CapacityExtension and
        /// CaptureDummyValiant override it with the same value they register, so Discriminator and
        /// the registered child id agree for those kinds.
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

        /// <summary>
        /// Any value without its own case falls to the default branch and builds a
        /// ConsumableValueMasterBoost; this includes Boost itself and any enum value outside the
        /// listed cases. For example, New(ConsumableValueMasterType.Shortening) returns a
        /// ConsumableValueMasterShortening whose VariationId is 0.
        /// </summary>
        public static ConsumableValueMaster New(ConsumableValueMasterType disc)
        {
            switch (disc)
            {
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
                case ConsumableValueMasterType.CaptureDummyValiant:
                    return new ConsumableValueMasterCaptureDummyValiant();
                case ConsumableValueMasterType.DummyAllianceHelp:
                    return new ConsumableValueMasterDummyAllianceHelp();
                default:
                    return new ConsumableValueMasterBoost();
            }
        }

        static ConsumableValueMaster()
        {
            // Lists the same eight kinds that New can build, with Boost first.
            var childTypes = new Type[]
            {
                typeof(ConsumableValueMasterBoost),
                typeof(ConsumableValueMasterAcquisition),
                typeof(ConsumableValueMasterShortening),
                typeof(ConsumableValueMasterMarchShortening),
                typeof(ConsumableValueMasterCapacityExtension),
                typeof(ConsumableValueMasterSummonFieldBoss),
                typeof(ConsumableValueMasterCaptureDummyValiant),
                typeof(ConsumableValueMasterDummyAllianceHelp),
            };
            // Registration happens when this static constructor runs, on first use of
            // ConsumableValueMaster. The base layout has only variation_id at index 0, matching
            // the base Get and Set.
            TypeRepository.Register(typeof(ConsumableValueMaster), new MergedBaseTypeInfo(
                typeof(ConsumableValueMaster),
                new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "variation_id", 0, true) },
                1303772800,
                childTypes,
                null));
        }

        /// <summary>
        /// This implementation is reached only for instances whose runtime type does not
        /// re-implement IRecordAccessor. The four subclasses below list the interface again, so
        /// interface calls on them go to their own Get. Every index except 0 gives null here.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return VariationId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)VariationId;
            }
            return default(Number);
        }

        /// <summary>
        /// Index 0 needs a boxed int; a boxed long or null throws. Other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Goes through Number's explicit conversion to int rather than unboxing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
            }
        }

        protected MasterRepository MasterRepository => _masters;

        /// <summary>
        /// No subclass re-implements IDependent, so this single store serves every kind.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }

    /// <summary>
    /// Acquisition kind: adds Quantity as a long at index 1, after the inherited variation_id.
    /// </summary>
    public class ConsumableValueMasterAcquisition
        : ConsumableValueMaster
        , IRecordAccessor
        , IRecordNumberAccessor
    {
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

        static ConsumableValueMasterAcquisition()
        {
            // The child layout repeats variation_id at index 0 and continues from index 1, and the
            // Acquisition enum value cast to int is passed as the discriminator. The indexes must
            // match the switch cases below. The factory uses the parameterless constructor, so
            // VariationId and Quantity start at 0.
            TypeRepository.Register(typeof(ConsumableValueMasterAcquisition), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterAcquisition),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "variation_id", 0, true),
                    new RecordFieldInfo(typeof(long), "quantity", 1, true),
                },
                1208170745,
                () => new ConsumableValueMasterAcquisition(),
                (int)ConsumableValueMasterType.Acquisition,
                null));
        }

        /// <summary>
        /// Example: Get(0) returns VariationId boxed as an int, Get(1) returns Quantity boxed as a
        /// long, and Get(2) returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return VariationId;
                case 1:
                    return Quantity;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)VariationId;
                case 1:
                    return (Number)Quantity;
            }
            return default(Number);
        }

        /// <summary>
        /// Because Quantity is a long, Set(1, value) requires a boxed long. A boxed int throws
        /// InvalidCastException even when the number would fit.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    Quantity = (long)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    Quantity = (long)value;
                    break;
            }
        }
    }

    /// <summary>
    /// MarchShortening kind: adds ShorteningRatio as an int at index 1.
    /// </summary>
    public class ConsumableValueMasterMarchShortening
        : ConsumableValueMaster
        , IRecordAccessor
        , IRecordNumberAccessor
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.MarchShortening;

        public int ShorteningRatio { get; set; }

        public ConsumableValueMasterMarchShortening()
        {
        }

        public ConsumableValueMasterMarchShortening(int variationId, int shorteningRatio)
        {
            VariationId = variationId;
            ShorteningRatio = shorteningRatio;
        }

        static ConsumableValueMasterMarchShortening()
        {
            // Follows the same child layout scheme. Both fields are int, so Set unboxes an int at
            // both indexes.
            TypeRepository.Register(typeof(ConsumableValueMasterMarchShortening), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterMarchShortening),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "variation_id", 0, true),
                    new RecordFieldInfo(typeof(int), "shortening_ratio", 1, true),
                },
                -1680714734,
                () => new ConsumableValueMasterMarchShortening(),
                (int)ConsumableValueMasterType.MarchShortening,
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return VariationId;
                case 1:
                    return ShorteningRatio;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)VariationId;
                case 1:
                    return (Number)ShorteningRatio;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    ShorteningRatio = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    ShorteningRatio = (int)value;
                    break;
            }
        }
    }

    /// <summary>
    /// CapacityExtension kind: has the same layout and field types as Acquisition, a long Quantity
    /// at index 1. It is registered with its own discriminator value and factory, so the
    /// discriminator alone tells the two kinds apart.
    /// </summary>
    public class ConsumableValueMasterCapacityExtension
        : ConsumableValueMaster
        , IRecordAccessor
        , IRecordNumberAccessor
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.CapacityExtension;

        public long Quantity { get; set; }

        public ConsumableValueMasterCapacityExtension()
        {
        }

        public ConsumableValueMasterCapacityExtension(int variationId, long quantity)
        {
            VariationId = variationId;
            Quantity = quantity;
        }

        static ConsumableValueMasterCapacityExtension()
        {
            TypeRepository.Register(typeof(ConsumableValueMasterCapacityExtension), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterCapacityExtension),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "variation_id", 0, true),
                    new RecordFieldInfo(typeof(long), "quantity", 1, true),
                },
                430213517,
                () => new ConsumableValueMasterCapacityExtension(),
                (int)ConsumableValueMasterType.CapacityExtension,
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return VariationId;
                case 1:
                    return Quantity;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)VariationId;
                case 1:
                    return (Number)Quantity;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    Quantity = (long)value;
                    break;
            }
        }

        /// <summary>
        /// SetNumber(1, value) uses Number's explicit conversion to long rather than unboxing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    Quantity = (long)value;
                    break;
            }
        }
    }

    /// <summary>
    /// CaptureDummyValiant kind: among the four subclasses here, the only one with two extra
    /// fields, EffectSeconds at index 1 and Level at index 2.
    /// </summary>
    public class ConsumableValueMasterCaptureDummyValiant
        : ConsumableValueMaster
        , IRecordAccessor
        , IRecordNumberAccessor
    {
        public override ConsumableValueMasterType Discriminator => ConsumableValueMasterType.CaptureDummyValiant;

        public int EffectSeconds { get; set; }

        public int Level { get; set; }

        public ConsumableValueMasterCaptureDummyValiant()
        {
        }

        public ConsumableValueMasterCaptureDummyValiant(int variationId, int effectSeconds, int level)
        {
            VariationId = variationId;
            EffectSeconds = effectSeconds;
            Level = level;
        }

        static ConsumableValueMasterCaptureDummyValiant()
        {
            // Three entries at indexes 0 to 2, matching the three cases in each accessor below.
            TypeRepository.Register(typeof(ConsumableValueMasterCaptureDummyValiant), new MergedChildTypeInfo(
                typeof(ConsumableValueMasterCaptureDummyValiant),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "variation_id", 0, true),
                    new RecordFieldInfo(typeof(int), "effect_seconds", 1, true),
                    new RecordFieldInfo(typeof(int), "level", 2, true),
                },
                -635249635,
                () => new ConsumableValueMasterCaptureDummyValiant(),
                (int)ConsumableValueMasterType.CaptureDummyValiant,
                null));
        }

        /// <summary>
        /// Uses a default branch instead of a trailing return, with the same result: null for any
        /// index below 0 or above 2.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return VariationId;
                case 1:
                    return EffectSeconds;
                case 2:
                    return Level;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each of the three int fields converts to Number; other indexes give default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)VariationId;
                case 1:
                    return (Number)EffectSeconds;
                case 2:
                    return (Number)Level;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Each index unboxes an int, and indexes outside 0 to 2 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    EffectSeconds = (int)value;
                    break;
                case 2:
                    Level = (int)value;
                    break;
            }
        }

        /// <summary>
        /// All three fields convert from Number through its explicit int conversion.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    VariationId = (int)value;
                    break;
                case 1:
                    EffectSeconds = (int)value;
                    break;
                case 2:
                    Level = (int)value;
                    break;
            }
        }
    }
}
