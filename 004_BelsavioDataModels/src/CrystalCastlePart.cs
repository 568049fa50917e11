/*
 * Models the crystal-castle variant that records a position, ActualPosition, as a PositionIndex.
 * On first use, the static constructor registers this single field with TypeRepository together
 * with the New factory and discriminator value 2. Instances come either from the constructors or
 * from New followed by IRecordAccessor.Set, and Get and Set both address the field by enum index.
 * The repository references inherited from CrystalCastle are not filled here.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public partial class CrystalCastlePart : CrystalCastle, IRecordAccessor
    {
        /// <summary>
        /// Always returns Part for this subclass.
        /// </summary>
        public override Belsavio.DataModels.CrystalCastleType Discriminator { get { return Belsavio.DataModels.CrystalCastleType.Part; } }

        public Belsavio.DataModels.PositionIndex ActualPosition {get;set;}

        public CrystalCastlePart()
        { }

        public CrystalCastlePart(
            Belsavio.DataModels.PositionIndex actualPosition
        )
        {
            ActualPosition = actualPosition;
        }

        /// <summary>
        /// Chains to the base parameterless constructor, so the copy starts without the
        /// repositories that x may hold.
        /// </summary>
        public CrystalCastlePart(CrystalCastlePart x)
            : this(
                actualPosition:x.ActualPosition
            )
        {}

        /// <summary>
        /// Runs once before first use, and it lists the one field under the column name
        /// actual_position.
        /// </summary>
        static CrystalCastlePart()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.CrystalCastlePart),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.CrystalCastlePart),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(Belsavio.DataModels.PositionIndex), "actual_position", (int)CrystalCastlePartField.ActualPosition)
                        },
                    schemaIdSeed: 1467230633,
                    func: New,
                    discriminatorValue: 2,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.CrystalCastlePart New()
        {
            return new Belsavio.DataModels.CrystalCastlePart();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (CrystalCastlePartField)index;
            switch (field)
            {
            // Returns the position boxed as object, and any other index returns null.
            case CrystalCastlePartField.ActualPosition: return ActualPosition;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (CrystalCastlePartField)index;
            switch (field)
            {
            // The cast needs value to be a PositionIndex. Any other type throws
            // InvalidCastException.
            case CrystalCastlePartField.ActualPosition: ActualPosition = (Belsavio.DataModels.PositionIndex)value; break;
            default: break;
            }
        }
    }
}
