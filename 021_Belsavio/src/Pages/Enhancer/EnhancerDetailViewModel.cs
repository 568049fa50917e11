/*
 * Holds the enhancer shown on the detail page and its ability display models, backed by an
 * inventory holder that knows the item's place in a sorted list. The constructor gets that holder
 * for the given id and sort order and fills both properties at once, so a view bound right after
 * construction has data. On first attach, every Changed event from the holder updates the group
 * model's selection and recomputes the properties. Their SetProperty calls raise the notifications
 * that EnhancerDetailView listens to. MoveNext and MovePrevious only move the holder, and the
 * update arrives through that same subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerDetailViewModel : DisposeOnDetachingBindableBase
    {
        private readonly EnhancerGroupModel _groupModel;
        private DataModels.Enhancer _enhancer;
        private IEnumerable<AbilityContentModel> _abilityContentModels;

        /// <summary>
        /// The sort type is cast to int for GetIndexedEnhancer. Invalidate runs right away so
        /// Enhancer and AbilityContentModels are never left unset after construction.
        /// </summary>
        public EnhancerDetailViewModel(EnhancerGroupModel groupModel, InventoryModel inventoryModel, int enhancerId, ItemSortHelper.EnhancerSortType sortType)
        {
            _groupModel = groupModel;
            IndexedEnhancer = inventoryModel.GetIndexedEnhancer(enhancerId, (int)sortType);
            Invalidate(IndexedEnhancer.Item);
        }

        /// <summary>
        /// Used when an equipment is being enhanced. With the other constructor, Equipment stays
        /// null.
        /// </summary>
        public EnhancerDetailViewModel(EnhancerGroupModel groupModel, InventoryModel inventoryModel, int enhancerId, DataModels.Equipment eq, ItemSortHelper.EnhancerSortType sortType)
            : this(groupModel, inventoryModel, enhancerId, sortType)
        {
            Equipment = eq;
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // 在庫量がヌルになった場合などは IndexedEnhancer#Item が無効化されている可能性があるためモデル側で更新する
            IndexedEnhancer.Changed.Subscribe(en => {
                _groupModel.SelectedEnhancer = en.Item;
                Invalidate(en.Item);
            }).AddTo(Disposables);
        }

        /// <summary>
        /// Builds one AbilityContentModel for each ability that GetAbilities returns, making each
        /// display from that ability's Index.
        /// </summary>
        private void Invalidate(DataModels.Enhancer en)
        {
            Enhancer = en;
            var displays = en.GetAbilities().Select(indexed => en.CreateAbilityDisplay(indexed.Index));
            AbilityContentModels = displays
                .Select((x, i) => new AbilityContentModel(x)).ToIndexedArray();
        }

        private InventoryIndexedItemHolder<DataModels.Enhancer> IndexedEnhancer { get; set; }

        public DataModels.Enhancer Enhancer
        {
            get { return _enhancer; }
            private set { SetProperty(ref _enhancer, value); }
        }

        public IEnumerable<AbilityContentModel> AbilityContentModels
        {
            get { return _abilityContentModels; }
            private set { SetProperty(ref _abilityContentModels, value); }
        }

        /// <summary>
        /// エンハンス査定しているエクイップメント。
        /// </summary>
        public DataModels.Equipment Equipment { get; private set; }

        /// <summary>
        /// インデックスを1進める。末尾では0になる。
        /// </summary>
        public void MoveNext()
        {
            IndexedEnhancer.MoveNext();
        }

        /// <summary>
        /// インデックスを1戻す。先頭では末尾に変化する。
        /// </summary>
        public void MovePrevious()
        {
            IndexedEnhancer.MovePrevious();
        }

        /// <summary>
        /// Read by the view before MoveNext so it can preload this item's texture.
        /// </summary>
        public DataModels.Enhancer NextItem
        {
            get { return IndexedEnhancer.NextItem; }
        }

        public DataModels.Enhancer PreviousItem
        {
            get { return IndexedEnhancer.PreviousItem; }
        }

    }
}
