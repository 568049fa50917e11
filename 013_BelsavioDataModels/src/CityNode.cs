/*
 * Describes a graph node with an integer id, successor ids, a terminal flag, a 2D position and an
 * order value. It serves GraphTool's INode by exposing its own id, terminal flag and successor
 * list. It serves IIdentifiable by converting the int id to an Identity. ToNodePosition packs the
 * coordinates and Order into a NodePosition for layout. The static constructor registers the six
 * fields with TypeRepository, and both pairs of record accessors use the same indexes.
 */
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GraphTool;
using GraphTool.Layout;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class CityNode : INode, IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        /// <summary>
        /// The explicit interface members forward to the public properties, so INode and
        /// IIdentifiable consumers always see the values currently stored.
        /// </summary>
        int INode.Id => Id;
        bool INode.IsTerminal => IsTerminal;
        /// <summary>
        /// The array is handed out directly as the sequence, so a null NextIds reaches INode
        /// callers as null.
        /// </summary>
        IEnumerable<int> INode.NextIds => NextIds;
        Identity IIdentifiable.Id => Id.ToIdentity();

        /// <summary>
        /// Narrowing the double coordinates to float can drop precision for very large or very fine
        /// values.
        /// </summary>
        public NodePosition ToNodePosition() => new NodePosition((float)X, (float)Y, Order);

        public int Id { get; set; }

        public int[] NextIds { get; set; }
        
        public bool IsTerminal { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public int Order { get; set; }
        
        public CityNode()
        {}

        public CityNode(int id, int[] nextIds, bool isTerminal, double x, double y, int order)
        {
            Id = id;
            NextIds = nextIds;
            IsTerminal = isTerminal;
            X = x;
            Y = y;
            Order = order;
        }

        static CityNode()
        {
            // Indexes 0 to 5 must stay aligned with the case numbers in Get, Set, GetNumber and
            // SetNumber. next_ids is the only field given an explicit optional: false.
            TypeRepository.Register(typeof(CityNode),
                new ComplexTypeInfo(
                    typeof(CityNode),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(int[]), "next_ids", 1, optional: false),
                        new RecordFieldInfo(typeof(bool), "is_terminal", 2),
                        new RecordFieldInfo(typeof(double), "x", 3),
                        new RecordFieldInfo(typeof(double), "y", 4),
                        new RecordFieldInfo(typeof(int), "order", 5),
                    },
                    3332581648ul, () => new CityNode()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return NextIds;
                case 2: return IsTerminal;
                case 3: return X;
                case 4: return Y;
                case 5: return Order;
                default: return null;
            }
        }

        /// <summary>
        /// Every scalar field has a numeric form; index 1, the int array, has none and yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 2: return IsTerminal;
                case 3: return X;
                case 4: return Y;
                case 5: return Order;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: NextIds = (int[])value; break;
                case 2: IsTerminal = (bool)value; break;
                case 3: X = (double)value; break;
                case 4: Y = (double)value; break;
                case 5: Order = (int)value; break;
            }
        }

        /// <summary>
        /// Index 1 is absent here, so NextIds can be written only through IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 2: IsTerminal = (bool)value; break;
                case 3: X = (double)value; break;
                case 4: Y = (double)value; break;
                case 5: Order = (int)value; break;
            }
        }
    }
}
