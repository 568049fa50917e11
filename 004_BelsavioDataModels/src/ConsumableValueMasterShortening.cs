/*
 * Models the consumable value that shortens a duration by a number of seconds, stored next to a
 * variation id, as a record the registry can build by index. The static constructor registers the
 * two fields, the New factory and discriminator value 3 with TypeRepository. A reader then obtains
 * a blank instance from New and fills it column by column through IRecordAccessor.Set. Get reads
 * values back by the same indices, and any index the switches don't name returns null.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class ConsumableValueMasterShortening : ConsumableValueMaster, IRecordAccessor
    {
        /// <summary>
        /// Returns the Shortening constant, overriding the base property's enum default.
        /// </summary>
        public override Belsavio.DataModels.ConsumableValueMasterType Discriminator { get { return Belsavio.DataModels.ConsumableValueMasterType.Shortening; } }

        /// <summary>
        /// Stored in whole seconds as an Int32. No check rejects zero or negative values.
        /// </summary>
        public System.Int32 ShorteningSeconds {get;set;}

        public ConsumableValueMasterShortening()
        { }

        public ConsumableValueMasterShortening(
            System.Int32 variationId
            , System.Int32 shorteningSeconds
        )
        {
            VariationId = variationId;
            ShorteningSeconds = shorteningSeconds;
        }

        /// <summary>
        /// Copy constructor. It passes x's variation id and seconds to the main constructor, and a
        /// null x throws NullReferenceException.
        /// </summary>
        public ConsumableValueMasterShortening(ConsumableValueMasterShortening x)
            : this(
                variationId:x.VariationId
                , shorteningSeconds:x.ShorteningSeconds
            )
        {}

        /// <summary>
        /// Runs once, before first use of the class. Field order here gives each column name its
        /// enum index for the accessors below.
        /// </summary>
        static ConsumableValueMasterShortening()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.ConsumableValueMasterShortening),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.ConsumableValueMasterShortening),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "variation_id", (int)ConsumableValueMasterShorteningField.VariationId)
                        , new RecordFieldInfo(typeof(System.Int32), "shortening_seconds", (int)ConsumableValueMasterShorteningField.ShorteningSeconds)
                        },
                    schemaIdSeed: -512379678,
                    func: New,
                    discriminatorValue: 3,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.ConsumableValueMasterShortening New()
        {
            return new Belsavio.DataModels.ConsumableValueMasterShortening();
        }

        /// <summary>
        /// Boxes the chosen property. An unmatched index, for example 42, yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (ConsumableValueMasterShorteningField)index;
            switch (field)
            {
            case ConsumableValueMasterShorteningField.VariationId: return VariationId;
            case ConsumableValueMasterShorteningField.ShorteningSeconds: return ShorteningSeconds;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (ConsumableValueMasterShorteningField)index;
            switch (field)
            {
            case ConsumableValueMasterShorteningField.VariationId: VariationId = (System.Int32)value; break;
            // Needs a boxed Int32 in value. Any other boxed type throws InvalidCastException, and
            // null throws NullReferenceException.
            case ConsumableValueMasterShorteningField.ShorteningSeconds: ShorteningSeconds = (System.Int32)value; break;
            default: break;
            }
        }
    }
}
