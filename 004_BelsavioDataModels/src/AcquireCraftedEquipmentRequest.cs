/*
 * Holds the int id of a crafted item to be acquired. It registers itself with TypeRepository so
 * record code can create an empty instance through New and then read or write its single field by
 * index through IRecordAccessor. Index 0 corresponds to the "equipment_id" field name.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 製作で作成した金属紋章を取得するリクエスト
    /// </summary>
    public class AcquireCraftedEquipmentRequest : IRecordAccessor
    {
        /// <summary>
        /// 製作で作成した金属紋章の金属紋章ID
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// New uses this parameterless constructor so the registry can create an empty instance and
        /// fill it afterwards through Set.
        /// </summary>
        public AcquireCraftedEquipmentRequest()
        {
        }

        public AcquireCraftedEquipmentRequest(int equipmentId)
        {
            EquipmentId = equipmentId;
        }

        /// <summary>
        /// Copies the one int field. Passing a null x throws NullReferenceException when
        /// x.EquipmentId is read.
        /// </summary>
        public AcquireCraftedEquipmentRequest(AcquireCraftedEquipmentRequest x) : this(x.EquipmentId)
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so the registration only exists after
        /// something touches this class.
        /// </summary>
        static AcquireCraftedEquipmentRequest()
        {
            TypeRepository.Register(typeof(AcquireCraftedEquipmentRequest),
                                    new ComplexTypeInfo(typeof(AcquireCraftedEquipmentRequest),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(int), "equipment_id", 0),
                                                        },
                                                        1252404804,
                                                        New,
                                                        null));
        }

        private static AcquireCraftedEquipmentRequest New()
        {
            return new AcquireCraftedEquipmentRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            // Index 0 returns the boxed EquipmentId, and any other index returns null instead of
            // throwing.
            switch (index)
            {
                case 0:
                    return EquipmentId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Index 0 unboxes value to int, so a null or a differently typed value throws. Other
            // indices are ignored silently.
            switch (index)
            {
                case 0:
                    EquipmentId = (int)value;
                    break;
            }
        }
    }
}
