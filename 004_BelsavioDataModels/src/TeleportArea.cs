/*
 * Describes a teleport area: a consumable index and the position ranges the area covers,
 * registered for IRecordAccessor. GetAreaOrDefault picks the first area in a sequence whose ranges
 * contain a position.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class TeleportArea
        : IRecordAccessor
    {
        /// <summary>
        /// Central means the index is the primary or the secondary area teleporter. Every other
        /// value is not central.
        /// </summary>
        public bool IsCentral { get { return OtherConsumableIndex == OtherConsumableIndex.PrimaryAreaTeleporter || OtherConsumableIndex == OtherConsumableIndex.SecondaryAreaTeleporter; } }

        public OtherConsumableIndex OtherConsumableIndex { get; set; }
        public PositionRange[] Ranges { get; set; }

        public TeleportArea() {}

        public TeleportArea(OtherConsumableIndex otherConsumableIndex, System.Collections.Generic.IEnumerable<PositionRange> ranges)
        {
            this.OtherConsumableIndex = otherConsumableIndex;
            // Each range is deep-cloned into a new array. Null ranges leave Ranges null.
            if((object)ranges != null) Ranges = System.Linq.Enumerable.ToArray<PositionRange>(System.Linq.Enumerable.Select<PositionRange, PositionRange>(ranges, delegate(PositionRange a) {return a.DeepClone<PositionRange>();}));
        }

        public TeleportArea(TeleportArea x) :
            this(x.OtherConsumableIndex, x.Ranges)
        {}

        static TeleportArea()
        {
            TypeRepository.Register(typeof(TeleportArea), new ComplexTypeInfo(typeof(TeleportArea), new[]
            {
                new RecordFieldInfo(typeof(OtherConsumableIndex), "other_consumable_index", 0),
                new RecordFieldInfo(typeof(PositionRange[]), "ranges", 1),
            }, 451470189, New, (System.Func<object, IRecordAccessor>)null));
        }

        private static TeleportArea New() { return new TeleportArea(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return OtherConsumableIndex;
                case 1: return Ranges;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: OtherConsumableIndex = (OtherConsumableIndex)value; break;
                // Stores the given array as is, with no cloning.
                case 1: Ranges = (PositionRange[])value; break;
            }
        }
    }

    public static class TeleportAreaExtensions
    {
        public static TeleportArea GetAreaOrDefault(this System.Collections.Generic.IEnumerable<TeleportArea> areas, PositionIndex position)
        {
            // Areas are checked in enumeration order and the first match wins. With overlapping
            // ranges the earlier area is returned, and null if none contains the position.
            foreach (var data in areas)
            {
                // Every area reached must have non-null Ranges, since Any throws on a null source.
                if (data.Ranges.Any(x => x.Contains(position))) { return data;}
            }
            return null;
        }
    }
}
