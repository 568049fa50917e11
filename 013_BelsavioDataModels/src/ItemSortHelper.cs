/*
 * Maps a chosen sort key and direction onto comparers for equipment, materials and enhancers. It
 * keeps one lazily built comparer table per item kind, keyed by the int value of that kind's
 * sort-type enum. ItemSort turns an ItemSortType plus a descending flag into the matching per-kind
 * enum value, and ItemSortHelperExtensions registers a whole table into a DictionaryInventory.
 * Most comparers compare a primary key in the chosen direction and then break ties on
 * fixed-direction identifiers, so equal primary keys keep one relative order whichever direction
 * is picked.
 */
using System.Collections.Generic;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ItemSort
    {
        public int Id { get; private set; }
        public bool IsDescending { get; private set; }

        /// <summary>
        /// Stores the enum as its int in Id. SortType casts it back, and each per-kind property
        /// checks it only when that property is read.
        /// </summary>
        public ItemSort(ItemSortType type, bool isDescending)
        {
            this.Id = (int)type;
            this.IsDescending = isDescending;
        }

        public ItemSortType SortType
        {
            get { return (ItemSortType)Id; }
        }

        public ItemSortHelper.EquipmentSortType EquipmentSortType
        {
            get
            {
                // Only GetOrder, Level, Rarity and Grade are valid for equipment. Any other value
                // throws InvalidOperationException when this property is read. For example, Level
                // with IsDescending true yields DescendingLevel.
                switch (SortType)
                {
                    case ItemSortType.GetOrder:
                        return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingGetOrder : ItemSortHelper.EquipmentSortType.AscendingGetOrder;
                    case ItemSortType.Level:
                        return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingLevel : ItemSortHelper.EquipmentSortType.AscendingLevel;
                    case ItemSortType.Rarity:
                        return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingRarity : ItemSortHelper.EquipmentSortType.AscendingRarity;
                    case ItemSortType.Grade:
                        return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingGrade : ItemSortHelper.EquipmentSortType.AscendingGrade;
                    default:
                        throw new System.InvalidOperationException("key = " + SortType.ToString() + " : ありえないキータイプ");
                }
            }
        }

        public ItemSortHelper.MaterialSortType MaterialSortType
        {
            get
            {
                // Materials accept only Id, Grade and NumberOfPossesion, and any other value
                // throws. EnhancerSortType below applies the same set.
                switch (SortType)
                {
                    case ItemSortType.Id:
                        return IsDescending ? ItemSortHelper.MaterialSortType.DescendingId : ItemSortHelper.MaterialSortType.AscendingId;
                    case ItemSortType.Grade:
                        return IsDescending ? ItemSortHelper.MaterialSortType.DescendingGrade : ItemSortHelper.MaterialSortType.AscendingGrade;
                    case ItemSortType.NumberOfPossesion:
                        return IsDescending ? ItemSortHelper.MaterialSortType.DescendingNumberOfPossesion : ItemSortHelper.MaterialSortType.AscendingNumberOfPossesion;
                    default:
                        throw new System.InvalidOperationException("key = " + SortType.ToString() + " : ありえないキータイプ");
                }
            }
        }

        public ItemSortHelper.EnhancerSortType EnhancerSortType
        {
            get
            {
                switch (SortType)
                {
                    case ItemSortType.Id:
                        return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingId : ItemSortHelper.EnhancerSortType.AscendingId;
                    case ItemSortType.Grade:
                        return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingGrade : ItemSortHelper.EnhancerSortType.AscendingGrade;
                    case ItemSortType.NumberOfPossesion:
                        return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingNumberOfPossesion : ItemSortHelper.EnhancerSortType.AscendingNumberOfPossesion;
                    default:
                        throw new System.InvalidOperationException("key = " + SortType.ToString() + " : ありえないソートタイプ");
                }
            }
        }

    }

    public static class ItemSortHelper
    {
        /// <summary>
        /// Caches for the three comparer tables. Each starts null and is filled on the first read
        /// of its property.
        /// </summary>
        static Dictionary<int, IComparer<Equipment>> _equipmentComparerTable;
        static Dictionary<int, IComparer<Material>> _materialComparerTable;
        static Dictionary<int, IComparer<Enhancer>> _enhancerComparerTable;

        #region ソート条件列挙子
        /// <summary>
        /// Each enum pairs an ascending and a descending entry for one key, and the int values
        /// become the table keys.
        /// </summary>
        public enum EquipmentSortType
        {
            AscendingGetOrder,
            DescendingGetOrder,
            AscendingLevel,
            DescendingLevel,
            AscendingRarity,
            DescendingRarity,
            AscendingGrade,
            DescendingGrade,
        }

        public enum MaterialSortType
        {
            AscendingId,
            DescendingId,
            AscendingGrade,
            DescendingGrade,
            AscendingNumberOfPossesion,
            DescendingNumberOfPossesion,
        }

        public enum EnhancerSortType
        {
            AscendingId,
            DescendingId,
            AscendingGrade,
            DescendingGrade,
            AscendingNumberOfPossesion,
            DescendingNumberOfPossesion,
        }
        #endregion

        #region Comparer
        /// <summary>
        /// x, y の辞書順比較関数. x.CompareTo(y) と同じ
        /// </summary>
        public static int AscendingOrder<T>(T x, T y)
            where T : System.IComparable
        {
            return x.CompareTo(y);
        }

        /// <summary>
        /// x, y の辞書順逆比較関数.  y.CompareTo(x) と同じ
        /// </summary>
        public static int DescendingOrder<T>(T x, T y)
            where T : System.IComparable
        {
            // Swapping the arguments reverses the order. DescendingOrder(3, 5) is 5.CompareTo(3),
            // a positive value, so 3 sorts after 5.
            return y.CompareTo(x);
        }

        /// <summary>
        /// isDescendingを指定して比較する
        /// </summary>
        static int Order<T>(T x, T y, bool isDescending)
            where T : System.IComparable
        {
            return isDescending ? DescendingOrder(x, y) : AscendingOrder(x, y);
        }

        /// <summary>
        /// 指定されたIDの辞書順比較関数
        /// </summary>
        static int IdComparer(IIdentifiable x, IIdentifiable y, bool isDecsending)
        {
            // Compares the Value of each item's Id in the requested direction, with no
            // tie-breaker, so equal Ids compare as 0.
            return Order(x.Id.Value, y.Id.Value, isDecsending);
        }

        /// <summary>
        /// 指定された階級の辞書順比較関数
        /// </summary>
        static int GradeComparer(IGradeStackable x, IGradeStackable y, bool isDecsending)
        {
            // Grade follows the requested direction, but the MasterId tie-breaker is always
            // ascending.
            var r = Order(x.Grade, y.Grade, isDecsending);
            if (r != 0) return r;
            return AscendingOrder(x.MasterId, y.MasterId);
        }

        /// <summary>
        /// 指定された所持数の辞書順比較関数
        /// </summary>
        static int NumberOfPossesionComparer(IStackable x, IStackable y, bool isDecsending)
        {
            var r = Order(x.Quantity, y.Quantity, isDecsending);
            if (r != 0) return r;
            // Ties on Quantity fall back to ascending Id.AsInt(), so two stacks of 5 are ordered
            // by their Id.
            return AscendingOrder(x.Id.AsInt(), y.Id.AsInt());
        }
        #endregion

        #region EquipmentComparer
        /// <summary>
        /// 装備ソーター
        /// </summary>
        public static Dictionary<int, IComparer<Equipment>> EquipmentComparerTable
        {
            get
            {
                // Null-coalescing assignment builds the table on the first read and returns the
                // cached instance after that, so all callers get the same Dictionary. The Grade
                // entries bind to the Equipment overload of GradeComparer, which breaks ties on
                // descending MasterId, because Equipment is an exact parameter match.
                return _equipmentComparerTable = _equipmentComparerTable ??
                    new Dictionary<int, IComparer<Equipment>>()
                    {
                        { (int)EquipmentSortType.AscendingGetOrder, new DelegateComparer<Equipment>((x, y) => GetOrderComparer(x, y, false)) },
                        { (int)EquipmentSortType.DescendingGetOrder, new DelegateComparer<Equipment>((x, y) => GetOrderComparer(x, y, true)) },
                        { (int)EquipmentSortType.AscendingLevel, new DelegateComparer<Equipment>((x, y) => RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
                        { (int)EquipmentSortType.DescendingLevel, new DelegateComparer<Equipment>((x, y) => RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
                        { (int)EquipmentSortType.AscendingRarity, new DelegateComparer<Equipment>((x, y) => RarityComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
                        { (int)EquipmentSortType.DescendingRarity, new DelegateComparer<Equipment>((x, y) => RarityComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
                        { (int)EquipmentSortType.AscendingGrade, new DelegateComparer<Equipment>((x, y) => GradeComparer(x, y, false)) },
                        { (int)EquipmentSortType.DescendingGrade, new DelegateComparer<Equipment>((x, y) => GradeComparer(x, y, true)) },
                    };
            }
        }

        /// <summary>
        /// 入手順比較
        /// </summary>
        internal static int GetOrderComparer(Equipment x, Equipment y, bool isDecsending)
        {
            // Id is compared in the chosen direction and, on a tie, MasterId descending, so the
            // tie order is the same for both directions.
            var r = IdComparer(x, y, isDecsending);
            if (r != 0) return r;
            return DescendingOrder(x.MasterId, y.MasterId);
        }

        /// <summary>
        /// 必要レベル比較
        /// </summary>
        public static int RequiredLevelComparer(EquipmentMaster x, EquipmentMaster y, bool isDecsending)
        {
            // Worked case: with equal RequiredLevel 10 and Order 3 against 5, DescendingOrder(3,
            // 5) > 0, so the x with Order 3 sorts after y. Id is compared, again descending, only
            // if Order also ties.
            var r = Order(x.RequiredLevel, y.RequiredLevel, isDecsending);
            if (r != 0) return r;
            r = DescendingOrder(x.Order, y.Order);
            if (r != 0) return r;
            return DescendingOrder(x.Id, y.Id);
        }

        /// <summary>
        /// レアリティ比較
        /// </summary>
        public static int RarityComparer(EquipmentMaster x, EquipmentMaster y, bool isDecsending)
        {
            // Rarity follows the requested direction, and ties fall to descending Id regardless of
            // that direction.
            var r = Order(x.Rarity, y.Rarity, isDecsending);
            if (r != 0) return r;
            return DescendingOrder(x.Id, y.Id);
        }

        /// <summary>
        /// 階級比較
        /// </summary>
        internal static int GradeComparer(Equipment x, Equipment y, bool isDecsending)
        {
            // Follows the same pattern as the interface GradeComparer, but breaks grade ties on
            // descending rather than ascending MasterId.
            var r = Order(x.Grade, y.Grade, isDecsending);
            if (r != 0) return r;
            return DescendingOrder(x.MasterId, y.MasterId);
        }
        #endregion

        #region MaterialComparer
        /// <summary>
        /// 素材ソーター
        /// </summary>
        public static Dictionary<int, IComparer<Material>> MaterialComparerTable
        {
            get
            {
                // Built once and cached like the equipment table. The Id and grade lambdas pass
                // MaterialMaster values, so the MaterialMaster overloads below are chosen.
                // NumberOfPossesion passes the Material itself and binds to the Material overload
                // rather than the IStackable one.
                return _materialComparerTable = _materialComparerTable ??
                    new Dictionary<int, IComparer<Material>>() 
                    {
                        { (int)MaterialSortType.AscendingId, new DelegateComparer<Material>((x, y) => IdComparer(x.MaterialMaster, y.MaterialMaster, false)) },
                        { (int)MaterialSortType.DescendingId, new DelegateComparer<Material>((x, y) => IdComparer(x.MaterialMaster, y.MaterialMaster, true)) },
                        { (int)MaterialSortType.AscendingGrade, new DelegateComparer<Material>((x, y) => DisplayGradeComparer(x.MaterialMaster, y.MaterialMaster, false)) },
                        { (int)MaterialSortType.DescendingGrade, new DelegateComparer<Material>((x, y) => DisplayGradeComparer(x.MaterialMaster, y.MaterialMaster, true)) },
                        { (int)MaterialSortType.AscendingNumberOfPossesion, new DelegateComparer<Material>((x, y) => NumberOfPossesionComparer(x, y, false)) },
                        { (int)MaterialSortType.DescendingNumberOfPossesion, new DelegateComparer<Material>((x, y) => NumberOfPossesionComparer(x, y, true)) },
                    };
            }
        }

        /// <summary>
        /// Id比較
        /// </summary>
        internal static int IdComparer(MaterialMaster x, MaterialMaster y, bool isDecsending)
        {
            // Unlike the other comparers, both keys follow the requested direction: Order first,
            // then Id. Descending therefore reverses Order ties as well.
            var r = Order(x.Order, y.Order, isDecsending);
            if (r != 0) return r;
            return Order(x.Id, y.Id, isDecsending);
        }
        
        /// <summary>
        /// 表示階級比較
        /// </summary>
        internal static int DisplayGradeComparer(MaterialMaster x, MaterialMaster y, bool isDecsending)
        {
            var r = Order(x.DisplayGrade, y.DisplayGrade, isDecsending);
            if (r != 0) return r;
            // Display-grade ties fall back to IdComparer forced ascending, so materials of equal
            // grade keep Order-then-Id order in both directions.
            return IdComparer(x, y, false);
        }

        /// <summary>
        /// 所持数比較
        /// </summary>
        internal static int NumberOfPossesionComparer(Material x, Material y, bool isDecsending)
        {
            var r = Order(x.Quantity, y.Quantity, isDecsending);
            if (r != 0) return r;
            // Quantity ties use the ascending MaterialMaster order, the same fallback as
            // DisplayGradeComparer.
            return IdComparer(x.MaterialMaster, y.MaterialMaster, false);
        }
        #endregion

        #region EnhancerComparer
        /// <summary>
        /// エンハンサーソーター
        /// </summary>
        public static Dictionary<int, IComparer<Enhancer>> EnhancerComparerTable
        {
            get
            {
                // Built once and cached like the other tables. Unlike the material table, these
                // comparers receive the Enhancer objects themselves rather than a master record.
                return _enhancerComparerTable = _enhancerComparerTable ??
                    new Dictionary<int, IComparer<Enhancer>>() 
                    {
                        { (int)EnhancerSortType.AscendingId, new DelegateComparer<Enhancer>((x, y) => IdComparer(x, y, false)) },
                        { (int)EnhancerSortType.DescendingId, new DelegateComparer<Enhancer>((x, y) => IdComparer(x, y, true)) },
                        { (int)EnhancerSortType.AscendingGrade, new DelegateComparer<Enhancer>((x, y) => GradeComparer(x, y, false)) },
                        { (int)EnhancerSortType.DescendingGrade, new DelegateComparer<Enhancer>((x, y) => GradeComparer(x, y, true)) },
                        { (int)EnhancerSortType.AscendingNumberOfPossesion, new DelegateComparer<Enhancer>((x, y) => NumberOfPossesionComparer(x, y, false)) },
                        { (int)EnhancerSortType.DescendingNumberOfPossesion, new DelegateComparer<Enhancer>((x, y) => NumberOfPossesionComparer(x, y, true)) },
                    };
            }
        }
        #endregion

        #region ChatComparer
        /// <summary>
        /// クラン且つ空攻略がいちばん上で他はIDで並ぶグル比較
        /// </summary>
        public static IComparer<ChatGroup> ChatGroupComparer
        {
            get
            {
                // A new comparer is created on every read of this property. Groups sort by Type's
                // CompareTo and then by Id, so whichever Type value compares lowest comes first.
                return new DelegateComparer<ChatGroup>((x, y) =>
                    {
                        var r = x.Type.CompareTo(y.Type);
                        if (r != 0) return r;
                        return x.Id.CompareTo(y.Id);
                    });
            }
        }
        #endregion

    }

    public static class ItemSortHelperExtensions
    {
        /// <summary>
        /// Registers every key/comparer pair from the given table, in the Dictionary's enumeration
        /// order. With the tables above, the keys are the per-kind sort-type enum values, such as
        /// ItemSort.EquipmentSortType cast to int, not ItemSort.Id.
        /// </summary>
        public static void AddComparables<T>(this DictionaryInventory<T> inventory, Dictionary<int, IComparer<T>> _comparerTable) where T : IIdentifiable
        {
            foreach (var kv in _comparerTable)
                inventory.AddComparable(kv.Key, kv.Value);
        }
    }
}
