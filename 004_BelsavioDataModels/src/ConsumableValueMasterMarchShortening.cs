/*
 * Models the march-shortening kind of consumable value, which holds a variation id and an integer
 * ratio, as an index-addressed record. On first use of the class, the static constructor registers
 * both fields under their column names together with the New factory and discriminator value 4. A
 * loader can then create an empty instance through New and assign each column through
 * IRecordAccessor.Set. Serializers read the same positions back through Get. The enum casts in
 * both switches tie each integer index to one property.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class ConsumableValueMasterMarchShortening : ConsumableValueMaster, IRecordAccessor
    {
        /// <summary>
        /// Fixed for this subclass, so a caller holding the base type can tell this variant apart
        /// by reading it.
        /// </summary>
        public override Belsavio.DataModels.ConsumableValueMasterType Discriminator { get { return Belsavio.DataModels.ConsumableValueMasterType.MarchShortening; } }

        /// <summary>
        /// A plain Int32 with no bounds check. Whatever the loader or constructor passes, including
        /// zero or negative numbers, is kept unchanged.
        /// </summary>
        public System.Int32 ShorteningRatio {get;set;}

        public ConsumableValueMasterMarchShortening()
        { }

        public ConsumableValueMasterMarchShortening(
            System.Int32 variationId
            , System.Int32 shorteningRatio
        )
        {
            VariationId = variationId;
            ShorteningRatio = shorteningRatio;
        }

        /// <summary>
        /// Builds a copy by routing x's values through the two-value constructor. The values are
        /// Int32 values, so nothing is shared with x afterwards.
        /// </summary>
        public ConsumableValueMasterMarchShortening(ConsumableValueMasterMarchShortening x)
            : this(
                variationId:x.VariationId
                , shorteningRatio:x.ShorteningRatio
            )
        {}

        /// <summary>
        /// Registration happens once per application domain, before the first instance or static
        /// access, so the registry only knows this type after that point.
        /// </summary>
        static ConsumableValueMasterMarchShortening()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.ConsumableValueMasterMarchShortening),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.ConsumableValueMasterMarchShortening),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "variation_id", (int)ConsumableValueMasterMarchShorteningField.VariationId)
                        , new RecordFieldInfo(typeof(System.Int32), "shortening_ratio", (int)ConsumableValueMasterMarchShorteningField.ShorteningRatio)
                        },
                    schemaIdSeed: 1577501124,
                    func: New,
                    discriminatorValue: 4,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.ConsumableValueMasterMarchShortening New()
        {
            return new Belsavio.DataModels.ConsumableValueMasterMarchShortening();
        }

        /// <summary>
        /// Known indices return the boxed property value. Any other index falls to the default case
        /// and returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (ConsumableValueMasterMarchShorteningField)index;
            switch (field)
            {
            case ConsumableValueMasterMarchShorteningField.VariationId: return VariationId;
            case ConsumableValueMasterMarchShorteningField.ShorteningRatio: return ShorteningRatio;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (ConsumableValueMasterMarchShorteningField)index;
            switch (field)
            {
            case ConsumableValueMasterMarchShorteningField.VariationId: VariationId = (System.Int32)value; break;
            // The unboxing cast accepts only a boxed Int32. A boxed Int64 or a string throws
            // InvalidCastException.
            case ConsumableValueMasterMarchShorteningField.ShorteningRatio: ShorteningRatio = (System.Int32)value; break;
            // An index outside the enum cases changes nothing.
            default: break;
            }
        }
    }
}
