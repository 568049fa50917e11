/*
 * Describes the capacity-extension kind of consumable value as a record that a shared type
 * registry can create and read by field index. The static constructor registers the type with its
 * two fields, its New factory and discriminator value 6. After New builds an empty instance,
 * IRecordAccessor.Set can fill it and Get can read it back. Both accessors turn an integer index
 * into the field enum, so the indices in the registration and in the two switches must stay in
 * step.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class ConsumableValueMasterCapacityExtension : ConsumableValueMaster, IRecordAccessor
    {
        /// <summary>
        /// Constant for this subclass whatever the field values are, unlike the base property,
        /// which returns the enum default.
        /// </summary>
        public override Belsavio.DataModels.ConsumableValueMasterType Discriminator { get { return Belsavio.DataModels.ConsumableValueMasterType.CapacityExtension; } }

        public System.Int64 Quantity {get;set;}

        public ConsumableValueMasterCapacityExtension()
        { }

        /// <summary>
        /// Fills both values directly. No range check is made, so a zero or negative quantity is
        /// stored as given.
        /// </summary>
        public ConsumableValueMasterCapacityExtension(
            System.Int32 variationId
            , System.Int64 quantity
        )
        {
            VariationId = variationId;
            Quantity = quantity;
        }

        /// <summary>
        /// Copies by passing x's two values through the constructor above. A null x throws
        /// NullReferenceException as soon as x.VariationId is read.
        /// </summary>
        public ConsumableValueMasterCapacityExtension(ConsumableValueMasterCapacityExtension x)
            : this(
                variationId:x.VariationId
                , quantity:x.Quantity
            )
        {}

        /// <summary>
        /// The runtime runs this once, before the first instance is created or a static member is
        /// used. TypeRepository therefore learns of this type only after the class has been
        /// touched.
        /// </summary>
        static ConsumableValueMasterCapacityExtension()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.ConsumableValueMasterCapacityExtension),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.ConsumableValueMasterCapacityExtension),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "variation_id", (int)ConsumableValueMasterCapacityExtensionField.VariationId)
                        , new RecordFieldInfo(typeof(System.Int64), "quantity", (int)ConsumableValueMasterCapacityExtensionField.Quantity)
                        },
                    schemaIdSeed: -1577778623,
                    func: New,
                    discriminatorValue: 6,
                    predecessor: null
                )
            );
        }

        /// <summary>
        /// Handed to the registration as the factory. It returns an instance with zero fields,
        /// which Set is expected to fill.
        /// </summary>
        static Belsavio.DataModels.ConsumableValueMasterCapacityExtension New()
        {
            return new Belsavio.DataModels.ConsumableValueMasterCapacityExtension();
        }

        /// <summary>
        /// Returns the field boxed as object. An index with no case, such as 9, returns null
        /// instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (ConsumableValueMasterCapacityExtensionField)index;
            switch (field)
            {
            case ConsumableValueMasterCapacityExtensionField.VariationId: return VariationId;
            case ConsumableValueMasterCapacityExtensionField.Quantity: return Quantity;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (ConsumableValueMasterCapacityExtensionField)index;
            switch (field)
            {
            case ConsumableValueMasterCapacityExtensionField.VariationId: VariationId = (System.Int32)value; break;
            // The unboxing cast needs a boxed Int64. A boxed Int32 such as 7 throws
            // InvalidCastException, and null throws NullReferenceException.
            case ConsumableValueMasterCapacityExtensionField.Quantity: Quantity = (System.Int64)value; break;
            // An unknown index is ignored, and the value is dropped without an error.
            default: break;
            }
        }
    }
}
