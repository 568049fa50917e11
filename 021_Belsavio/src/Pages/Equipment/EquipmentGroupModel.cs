/*
 * Holds the state shared by a family of equipment pages and carries out the equip, remove and sell
 * actions for them. The constructor used picks the mode: a valiant's slot to change, a single
 * equipment to view, or neither. Each Get method builds a page model around this same instance, so
 * scroll positions, filter conditions, body part and chosen equipment set by one page are seen by
 * the others. Slot members resolve through the valiant holder and the slot index, and inventory
 * members go through the game's inventory.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.Pages.Enhancer;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using TaskStateMachine;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentGroupModel
    {
        readonly GameModel _game;

        /// <summary>
        /// Used only through CurrentValiant. The other constructors leave it at 0 with no valiant,
        /// so it selects no slot there.
        /// </summary>
        int _currentEquipmentSlotIndex;

        /// <summary>
        /// Body part shown by the equipment list until a page stores another one.
        /// </summary>
        BodyPart _inventoryViewBodyPart = BodyPart.RightHand;

        /// <summary>
        /// バレアント別の装備画面情報のインスタンスを初期化します。
        /// </summary>
        public EquipmentGroupModel(GameModel game, EquipmentSlot slot, bool requiredChanging)
        {
            this._game = game;
            // Keeps a holder looked up by the valiant's id and stores the slot only as an index.
            // CurrentEquipmentSlot is therefore fetched again from the holder's item on each read.
            this.CurrentValiant = ValiantModel.GetValiantHolder(slot.Valiant.Id);
            this._currentEquipmentSlotIndex = slot.Index;
            this.RequiredChanging = requiredChanging;
        }
        public EquipmentGroupModel(GameModel game, DataModels.Equipment equipment)
        {
            _game = game;
            // Starts with a selected equipment and no valiant. HasEquipmentSlot is then false, and
            // the slot actions have no slot to use.
            SelectedEquipment = InventoryItemHolder.GetItemHolder<DataModels.Equipment>(Repository.Equipments, equipment.Id);
        }

        public EquipmentGroupModel(GameModel game)
        {
            _game = game;
        }

        /// <summary>
        /// Each factory makes a new page model that receives this instance, so every page model
        /// created from one group reads and writes the same state.
        /// </summary>
        public EquipmentSelectionPageModel GetEquipmentSelection()
        {
            return new EquipmentSelectionPageModel(this);
        }

        public EquipmentDetailPageModel GetEquipmentDetail()
        {
            return new EquipmentDetailPageModel(this);
        }

        public EquipmentComparisonPageModel GetEquipmentComparison()
        {
            return new EquipmentComparisonPageModel(this);
        }

        public EquipmentInventoryPageModel GetEquipmentInventory()
        {
            return new EquipmentInventoryPageModel(this);
        }

        public EquipmentFilteredSelectionPageModel GetEquipmentFilteredSelection()
        {
            return new EquipmentFilteredSelectionPageModel(this);
        }

        public EquipmentFilteredInventoryPageModel GetEquipmentFilteredInventory()
        {
            return new EquipmentFilteredInventoryPageModel(this);
        }



        internal InventoryModel InventoryModel => _game.Inventory;

        private ValiantModel ValiantModel => _game.Valiant;

        private EquipmentRepository Repository => InventoryModel.Equipments;

        /// <summary>
        /// この装備画面情報が装備交換のために使われるかどうか。
        /// </summary>
        public bool RequiredChanging { get; private set; }

        /// <summary>
        /// バレアントのインスタンスを取得します。
        /// </summary>
        public INotifyItemChangedItem<DataModels.Valiant> CurrentValiant { get; private set; }

        /// <summary>
        /// 現在の装備交換対象スロットを取得します。
        /// </summary>
        public EquipmentSlot CurrentEquipmentSlot =>
            CurrentValiant == null || CurrentValiant.Item == null
            ? null
            : CurrentValiant.Item.GetSlot(_currentEquipmentSlotIndex);

        /// <summary>
        /// 現在の装備交換対象スロットに入っている装備を取得します。
        /// </summary>
        public INotifyItemChangedItem<DataModels.Equipment> CurrentEquipment => CurrentEquipmentSlot?.Equipment;

        /// <summary>
        /// 新しく装備する装備を取得します。
        /// </summary>
        public INotifyItemChangedItem<DataModels.Equipment> NewEquipment { get; private set; }

        /// <summary>
        /// 比較用に選択された装備を取得します。
        /// </summary>
        public INotifyItemChangedItem<DataModels.Equipment> SelectedEquipment { get; private set; }

        /// <summary>
        /// Filter condition recorded by the last SetSelectedEquipment call. It is reset to the
        /// default whenever that call omits the condition.
        /// </summary>
        public AbilityFilterCondition SelectedEquipmentCondition { get; private set; }

        public void SetNewEquipment(DataModels.Equipment eq)
        {
            // Stores a holder for the repository entry with the same id as eq, not eq itself.
            this.NewEquipment = InventoryItemHolder.GetItemHolder(this.Repository.Equipments, eq.Id);
        }

        public void SetSelectedEquipment(DataModels.Equipment eq, AbilityFilterCondition condition = default)
        {
            SelectedEquipment = InventoryItemHolder.GetItemHolder(Repository.Equipments, eq.Id);
            SelectedEquipmentCondition = condition;
        }

        /// <summary>
        /// 装備交換対象のスロット情報が紐づけられているかどうかを取得します。
        /// </summary>
        public bool HasEquipmentSlot => !(CurrentEquipmentSlot is null);

        /// <summary>
        /// 装備交換対象のスロットが空きスロットかどうかを取得します。
        /// </summary>
        public bool HasEmptyEquipmentSlot => HasEquipmentSlot && CurrentEquipmentSlot.IsEmpty;

        /// <summary>
        /// 装備一覧画面の現在表示位置。次回復元時に使用。
        /// </summary>
        public float? EquipmentSelectionViewPosition { get; set; }

        /// <summary>
        /// 絞込み装備一覧画面の現在表示位置。次回復元時に使用。
        /// </summary>
        public float? EquipmentFilteredSelectionViewPosition { get; set; }

        /// <summary>
        /// 絞込み装備一覧画面の条件。次回復元時に使用。
        /// </summary>
        public AbilityFilterCondition EquipmentFilteredSelectionCondition { get; set; }

        /// <summary>
        /// 絞込み所持装備一覧画面の条件。次回復元時に使用。
        /// </summary>
        public AbilityFilterCondition EquipmentFilteredInventoryCondition { get; set; }

        /// <summary>
        /// 所持装備一覧画面の現在表示位置。次回復元時に使用。
        /// </summary>
        public float? EquipmentInventoryViewPosition { get; set; }

        /// <summary>
        /// Scroll position of the filtered owned-equipment list, kept for the next visit.
        /// </summary>
        public float? EquipmentFilteredInventoryViewPosition { get; set; }

        /// <summary>
        /// 装備一覧画面で表示する部位。復帰時に使用。
        /// </summary>
        public BodyPart InventoryViewBodyPart
        {
            get { return _inventoryViewBodyPart; }
            set
            {
                _inventoryViewBodyPart = value;
            }
        }

        /// <summary>
        /// Creates an enhancer group model from the game and the enhancer result and wraps it in a
        /// transition key named "Enhancer". No page change happens here.
        /// </summary>
        public TransitionKey GetEnhancerTransitionKey(EnhancerSelectionResult enhancerResult)
        {
            var enhancerModel = new Pages.Enhancer.EnhancerGroupModel(_game, enhancerResult);

            return new TransitionKey("Enhancer", enhancerModel);
        }

        /// <summary>
        /// 選択された装備に置き換えます。
        /// </summary>
        public Task AddEquipmentAsync(DataModels.Equipment newEquipment)
        {
            // Equips into the current slot. Without a bound valiant, the slot passed on is null.
            return ValiantModel.EquipAsync(CurrentEquipmentSlot, newEquipment);
        }

        /// <summary>
        /// 装備を外して所持アイテムに戻します。
        /// </summary>
        public Task RemoveEquipmentAsync()
        {
            // Needs a bound slot that holds equipment. An empty slot makes EquipmentId.Value throw
            // InvalidOperationException, and an unbound slot throws NullReferenceException.
            return ValiantModel.RemoveEquipmentAsync(CurrentEquipmentSlot.EquipmentId.Value);
        }

        /// <summary>
        /// 装備を外して空スロットで返します。
        /// </summary>
        public Task RemoveEquipmentFromAsync()
        {
            // Passes the slot itself instead of an equipment id, so unlike RemoveEquipmentAsync it
            // reads no EquipmentId here.
            return ValiantModel.RemoveEquipmentFromAsync(CurrentEquipmentSlot);
        }
        /// <summary>
        /// 装備を売却します。
        /// </summary>
        /// <param name="equipment">売却対象の装備</param>
        public Task SellEquipmentAsync(DataModels.Equipment equipment)
        {
            // Sells by id through the inventory. Only the Id of the given equipment is used.
            return InventoryModel.SellEquipmentAsync(equipment.Id);
        }

        /// <summary>
        /// 現在の並び順
        /// </summary>
        public ItemSort CurrentSort
        {
            // The sort is stored on InventoryModel, not on this group, so a change here is seen by
            // everything that reads InventoryModel.EquipmentSort.
            get => InventoryModel.EquipmentSort;
            set => InventoryModel.EquipmentSort = value;
        }

        /// <summary>
        /// アビリティの表示設定を返します。
        /// </summary>
        public AbilityDisplayMaster GetAbilityDisplayMaster(AbilityCode code)
        {
            // Looks up the display settings by ability code in the game's master data.
            return _game.Masters.GetAbilityDisplay(code);
        }
    }
}
