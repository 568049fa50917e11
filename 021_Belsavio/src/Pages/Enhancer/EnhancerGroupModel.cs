/*
 * Shared state for a group of enhancer pages: the equipment and slot being filled, the selected
 * enhancer and ability filter, and saved scroll positions. Factory methods create each page model
 * from this group. The constructors cover starting from an equipment slot selection, an enhancer
 * id, a filter condition, or none of these. Inventory, sort order and available enhancers are read
 * through the game model on each access rather than stored. Before building the detail page,
 * GetEnhancerDetailPageModel reloads the equipment so that the enhancer fitted in the slot becomes
 * the selection.
 */
using System;
using System.Collections.Generic;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.SmithyCombineEnhancer;
using Enhancer = Belsavio.DataModels.Enhancer;

namespace Belsavio.Pages.Enhancer
{
    public class EnhancerGroupModel
    {
        private readonly GameModel _game;

        /// <summary>
        /// A non-null Equipment from the selection makes HasSlot true for this group.
        /// </summary>
        public EnhancerGroupModel(GameModel game, EnhancerSelectionResult enhancer)
        {
            this._game = game;
            this.Equipment = enhancer.Equipment;
            this.Slot = enhancer.Slot;
            this.SelectedEnhancer = enhancer.Enhancer;
        }

        public EnhancerGroupModel(GameModel game, int enhancerId)
        {
            this._game = game;
            // InventoryModel reads _game, so _game must be assigned on the line before.
            this.SelectedEnhancer = this.InventoryModel.Stackables.GetEnhancerOrDummy(enhancerId);
        }

        public EnhancerGroupModel(GameModel game, AbilityFilterCondition selectedEnhancerCondition)
        {
            this._game = game;
            this.SelectedEnhancerCondition = selectedEnhancerCondition;
        }

        public EnhancerGroupModel(GameModel game)
        {
            this._game = game;
        }

        public EnhancerSelectionPageModel GetEnhancerSelection()
        {
            return new EnhancerSelectionPageModel(this);
        }
        public EnhancerDetailPageModel GetEnhancerDetail()
        {
            return new EnhancerDetailPageModel(this);
        }
        public EnhancerInventoryPageModel GetEnhancerInventory()
        {
            return new EnhancerInventoryPageModel(this);
        }

        internal InventoryModel InventoryModel
        {
            get
            {
                return this._game.Inventory;
            }
        }

        public EnhancerFilteredPageModel GetEnhancerFiltered()
        {
            return new EnhancerFilteredPageModel(this, false);
        }
        public EnhancerFilteredPageModel GetEnhancerFiltered(bool isAlwaysShowQuantity)
        {
            return new EnhancerFilteredPageModel(this, isAlwaysShowQuantity);
        }

        public DataModels.Equipment Equipment { get; private set; }

        public int Slot { get; private set; }

        public DataModels.Enhancer SelectedEnhancer { get; set; }

        public AbilityFilterCondition SelectedEnhancerCondition { get; set; }

        public bool HasSelectedEnhancer
        {
            get
            {
                return this.SelectedEnhancer != null;
            }
        }

        public bool HasEnhancer
        {
            // SelectedEnhancer must be set. The quantity is looked up again by id on each read, so
            // an enhancer whose held count has dropped to zero gives false.
            get { return this.InventoryModel.Stackables.GetEnhancerOrDummy(this.SelectedEnhancer.Id).Quantity > 0; }
        }

        public bool HasSlot
        {
            get
            {
                return this.Equipment != null;
            }
        }

        public bool NavigatedFromEmptySlot
        {
            get
            {
                return this.HasSlot;
            }
        }

        public float? EnhancerFilteredViewPosition { get; set; }

        /// <summary>
        /// Invalidate runs first so that the detail page is built from the current equipment and
        /// its fitted enhancer.
        /// </summary>
        public EnhancerDetailPageModel GetEnhancerDetailPageModel()
        {
            this.Invalidate();
            return this.GetEnhancerDetail();
        }
        /// <summary>
        /// When no condition is passed, SelectedEnhancerCondition becomes
        /// default(AbilityFilterCondition).
        /// </summary>
        public void SetSelectedEnhancer(
            DataModels.Enhancer enhancer,
            AbilityFilterCondition condition = default)
        {
            this.SelectedEnhancer = enhancer;
            this.SelectedEnhancerCondition = condition;
        }

        /// <summary>
        /// Gets the enhancers the Valiant model reports for the current Equipment and maps them to
        /// thumbnails that show quantities.
        /// </summary>
        public IEnumerable<EnhancerThumbnailContentModel> GetAvailableEnhancers()
        {
            return ValiantModel
              .GetAvailableEnhancers(this.Equipment)
              .ToContentModels(QuantityDisplayMode.Quantity, this.NavigatedFromEmptySlot, false);
        }

        /// <summary>
        /// Reloads the equipment by id so that changes in the inventory are seen. If the slot has
        /// no enhancer, the previous selection is kept.
        /// </summary>
        private void Invalidate()
        {
            if (this.HasSlot)
            {
                this.Equipment = this.InventoryModel.Equipments.GetEquipment(this.Equipment.Id);
                var enhancer = this.Equipment.GetEnhancer(this.Slot);
                if (enhancer != null)
                {
                    this.SelectedEnhancer = enhancer;
                }
            }
        }

        public SmithyCombineEnhancerGroupModel CreateSmithyCombineEnhancerGroupModel()
        {
            // With no slot, the equipment id passed on is null.
            return new SmithyCombineEnhancerGroupModel(this._game, this.SelectedEnhancer.Id, this.Equipment?.Id);
        }

        /// <summary>
        /// Overwrites the group's selection with the given enhancer and builds a combine group that
        /// has no equipment.
        /// </summary>
        public SmithyCombineEnhancerGroupModel CreateSmithyCombineEnhancerGroupModel(Belsavio.DataModels.Enhancer selectedEnhancer)
        {
            this.SelectedEnhancer = selectedEnhancer;
            return new SmithyCombineEnhancerGroupModel(this._game, selectedEnhancer.Id, null);
        }

        public ValiantModel ValiantModel
        {
            get
            {
                return this._game.Valiant;
            }
        }

        public float? ViewPosition { get; set; }

        public float? InventoryViewPosition { get; set; }

        public float? FilteredViewPosition { get; set; }
        /// <summary>
        /// Throws when there is no equipment. Otherwise fits SelectedEnhancer into Slot of the
        /// equipment by id.
        /// </summary>
        public System.Threading.Tasks.Task AddEnhancerAsync()
        {
            if (!this.HasSlot)
            {
                throw new System.InvalidOperationException("Slot is empty.");
            }
            return this.ValiantModel.AddEnhancerAsync(this.SelectedEnhancer, this.Equipment.Id, this.Slot);
        }

        /// <summary>
        /// The sort lives on the inventory model, so every group reading it sees the same value.
        /// </summary>
        public ItemSort CurrentSort
        {
            get { return this.InventoryModel.EnhancerSort; }
            set { this.InventoryModel.EnhancerSort = value; }
        }
    }
}
