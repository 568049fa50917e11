/*
 * Holds the enhancer shown on a detail page and the display models for its abilities. Both
 * constructors get an indexed holder from the inventory, which can step to neighbouring enhancers
 * in the current sort order, and then fill Enhancer and AbilityContentModels through Invalidate.
 * After the page first attaches, each item change from the holder is written back to the group's
 * SelectedEnhancer and the displayed data is rebuilt. That subscription is how MoveNext and
 * MovePrevious reach the view.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Enhancer = Belsavio.DataModels.Enhancer;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerDetailPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for the two notifying properties. Because it is a struct field, its
        /// members can be passed by ref to SetProperty.
        /// </summary>
        private NotifyRecord _value;

        private readonly EnhancerGroupModel _groupModel;
        public EnhancerDetailPageModel(EnhancerGroupModel groupModel)
        {
            _groupModel = groupModel;
            this.Equipment = this._groupModel.Equipment;
            // The group's ability filter is passed only when its condition is valid; otherwise
            // GetIndexedEnhancer receives null.
            var ab = _groupModel.SelectedEnhancerCondition.IsValid ? _groupModel.SelectedEnhancerCondition.SelectedAbilities : null;
            this.SetIndexedEnhancer(
                _groupModel.InventoryModel.GetIndexedEnhancer(
                    _groupModel.SelectedEnhancer.Id,
                    (int)_groupModel.CurrentSort.EnhancerSortType,
                    ab));
        }

        /// <summary>
        /// Takes the inventory, enhancer id, equipment and sort type directly instead of reading
        /// them from the group. The group still supplies the filter condition and later receives
        /// the selection.
        /// </summary>
        public EnhancerDetailPageModel(EnhancerGroupModel groupModel, InventoryModel inventoryModel, int enhancerId, global::Belsavio.DataModels.Equipment eq, ItemSortHelper.EnhancerSortType sortType)
        {
            this._groupModel = groupModel;
            var ab = _groupModel.SelectedEnhancerCondition.IsValid ? _groupModel.SelectedEnhancerCondition.SelectedAbilities : null;
            this.IndexedEnhancer = inventoryModel.GetIndexedEnhancer(enhancerId, (int)sortType, ab);
            this.Invalidate(this.IndexedEnhancer.Item);
            this.Equipment = eq;
        }

        /// <summary>
        /// Cached event args avoid an allocation on each change. Their names must match the
        /// property names the view listens for.
        /// </summary>
        private static readonly PropertyChangedEventArgs s_refEnhancerEventArgs =
            new PropertyChangedEventArgs("Enhancer");
        private static readonly PropertyChangedEventArgs s_refAbilityContentModelsEventArgs =
            new PropertyChangedEventArgs("AbilityContentModels");

        public DataModels.Enhancer Enhancer
        {
            get { return this._value.Enhancer; }
            set { this.SetProperty(ref _value.Enhancer, value, s_refEnhancerEventArgs); }
        }

        public AbilityContentModel[] AbilityContentModels
        {
            get { return this._value.AbilityContentModels; }
            set { this.SetProperty(ref _value.AbilityContentModels, value, s_refAbilityContentModelsEventArgs); }
        }

        /// <summary>
        /// The Changed subscription is added to Disposables, so it is disposed together with them
        /// rather than outliving the model.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            this.Disposables.Add(
                this.IndexedEnhancer.Changed.Subscribe(en =>
                 {
                     // The group's selection is updated first, so page models created later from
                     // the group start from the item navigated to.
                     _groupModel.SelectedEnhancer = en.Item;
                     this.Invalidate(en.Item);
                 }));
        }

        /// <summary>
        /// Enhancer must be assigned before ToIndexedArray runs, because the deferred Select reads
        /// this.Enhancer, not the parameter.
        /// </summary>
        private void Invalidate(DataModels.Enhancer en)
        {
            this.Enhancer = en;
            var all = en.GetAbilities().Select(indexed => this.Enhancer.
              CreateAbilityDisplay(indexed.Index));
            // The index argument is unused. ToIndexedArray materialises the projection into the
            // array the view binds to.
            this.AbilityContentModels = all
              .Select((x, i) => new AbilityContentModel(x))
              .ToIndexedArray();
        }

        private InventoryIndexedItemHolder<DataModels.Enhancer> IndexedEnhancer { get; set; }
        /// <summary>
        /// Used by the group-based constructor. The other constructor sets IndexedEnhancer and
        /// calls Invalidate itself, to the same effect.
        /// </summary>
        private void SetIndexedEnhancer(InventoryIndexedItemHolder<DataModels.Enhancer> value)
        {
            this.IndexedEnhancer = value;
            this.Invalidate(this.IndexedEnhancer.Item);
        }

        public Belsavio.DataModels.Equipment Equipment { get; private set; }
        /// <summary>
        /// Only moves the holder. The displayed enhancer changes through the Changed subscription,
        /// which exists only after first attaching.
        /// </summary>
        public void MoveNext()
        {
            this.IndexedEnhancer.MoveNext();
        }
        public void MovePrevious()
        {
            this.IndexedEnhancer.MovePrevious();
        }
        /// <summary>
        /// Read straight from the holder on every access, so it reflects the holder's current
        /// position.
        /// </summary>
        public DataModels.Enhancer NextItem
        {
            get
            {
                return this.IndexedEnhancer.NextItem;
            }
        }

        public DataModels.Enhancer PreviousItem
        {
            get
            {
                return this.IndexedEnhancer.PreviousItem;
            }
        }

        private struct NotifyRecord
        {
            public DataModels.Enhancer Enhancer;
            public AbilityContentModel[] AbilityContentModels;
        }
    }
}
