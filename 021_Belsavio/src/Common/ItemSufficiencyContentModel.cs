/*
 * Wraps item-sufficiency entries in per-cell view models that a grid layout can index, and maps
 * sequences of entries to sequences of such models. A model only stores the entry, a quantity
 * display mode and two flags fixed at construction. Every extension overload ends in the same
 * iterator, with flags the caller leaves out set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Debug = System.Diagnostics.Debug;

namespace Belsavio.Common
{

    public class ItemSufficiencyContentModel<T> : IIndexedContentModel
        where T : class, DataModels.IStackable<T>
    {
        /// <summary>
        /// Shared by the interface setter and the public read-only Index, so an index the grid
        /// assigns is visible through the concrete type.
        /// </summary>
        private int _index;

        public ItemSufficiencyContentModel(DataModels.IItemSufficiency<T> info, DataModels.QuantityDisplayMode mode, bool isAlwaysShowQuantity = false, bool showToolTip = true)
        {
            Info = info;
            QuantityDisplayMode = mode;
            IsAlwaysShowQuantity = isAlwaysShowQuantity;
            ShowToolTip = showToolTip;
        }

        int IIndexedContentModel.Index
        { 
            get { return _index; }
            set { _index = value; }
        }

        public DataModels.IItemSufficiency<T> Info { get; private set; }
        public DataModels.QuantityDisplayMode QuantityDisplayMode { get; private set; }
        public bool IsAlwaysShowQuantity { get; private set; }
        public bool ShowToolTip { get; private set; }

        /// <summary>
        /// GridLayoutのIndex.
        /// GridLayoutCell(IndexContentModel をバインディングしたContololに対して
        /// 『 GridLayouBehaviour 』 が Index をインクリメントで自動付与して、
        /// View に『 GridLayoutCell 』 が Cellの描画を行ってくれる
        /// </summary>
        public int Index { get { return _index; } }
    }

    public static class ItemSufficiencyContentModelExtensions
    {
        #region Enhancer
        /// <summary>
        /// Yields no cells when the combination is impossible, so callers can bind the result
        /// without checking CanCombine.
        /// </summary>
        public static IEnumerable<ItemSufficiencyContentModel<DataModels.Enhancer>> CreateRequiredContentModels(this DataModels.EnhancerCombinationInfo info, bool showToolTip)
        {
            if (!info.CanCombine)
            {
                return Enumerable.Empty<ItemSufficiencyContentModel<DataModels.Enhancer>>();
            }
            // Requirement cells always show quantities as Quantity.
            return info.RequiredItemsInfo.ItemSufficiencies.ToItemSufficiencyContentModel(DataModels.QuantityDisplayMode.Quantity, showToolTip);
        }
        #endregion

        /// <summary>
        /// Passes showQuantity false, so models made here never set IsAlwaysShowQuantity.
        /// </summary>
        public static IEnumerable<ItemSufficiencyContentModel<T>> ToItemSufficiencyContentModel<T>(this IEnumerable<DataModels.IItemSufficiency<T>> items, DataModels.QuantityDisplayMode mode, bool showToolTip)
            where T : class, DataModels.IStackable<T>
        {
            return ToItemSufficiencyContentModel(items, mode, showQuantity: false, showToolTip: showToolTip);
        }

        /// <summary>
        /// Lazily yields one model per entry in input order; each enumeration builds new models, so
        /// an index set during one pass is lost on the next.
        /// </summary>
        public static IEnumerable<ItemSufficiencyContentModel<T>> ToItemSufficiencyContentModel<T>(this IEnumerable<DataModels.IItemSufficiency<T>> items, DataModels.QuantityDisplayMode mode, bool showQuantity, bool showToolTip)
            where T : class, DataModels.IStackable<T>
        {
            foreach (var item in items)
            {
                yield return new ItemSufficiencyContentModel<T>(item, mode, showQuantity, showToolTip);
            }
        }

        /// <summary>
        /// This overload shows no tool tip.
        /// </summary>
        public static IEnumerable<ItemSufficiencyContentModel<T>> ToItemSufficiencyContentModel<T>(this IEnumerable<DataModels.IItemSufficiency<T>> items, DataModels.QuantityDisplayMode mode)
            where T : class, DataModels.IStackable<T>
        {
            // Resolves to the showToolTip overload, which passes showQuantity false; for example,
            // entries with Quantity mode become models whose two flags are both false.
            return ToItemSufficiencyContentModel(items, mode, showToolTip: false);
        }
    }
}
