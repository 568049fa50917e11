/*
 * Holds the data for the screen that compares the hero's equipped item with a newly chosen one,
 * and performs the equip action. When constructed, it reads the current item, the new item and the
 * hero from the group model. It then works out whether the hero's level allows the new item and
 * builds the two comparison cards with a Changing comparison. Because of that, only each card's
 * combined ability rows are filled.
 */
using System.Linq;
using System.Threading.Tasks;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentComparisonPageModel
    {
        /// <summary>  
        ///現在比較をしているデータモデル
        ///現在の装備・新規装備の装備データ、現在のバリアントのIdを保持しています
        /// </summary>  
        EquipmentGroupModel _groupModel;

        /// <summary>
        /// The group model is expected to have CurrentEquipment, NewEquipment and CurrentValiant
        /// already set. Their Items are dereferenced with no null checks.
        /// </summary>
        public EquipmentComparisonPageModel(EquipmentGroupModel groupModel)
        {
            // 保持している現在の装備・新規装備のデータから、比較生成に必要なデータを引っ張ってくる
            _groupModel = groupModel;
            var equippedEquipment = _groupModel.CurrentEquipment.Item;
            var newEquipment = _groupModel.NewEquipment.Item;
            // The equip check below passes when RequiredLevel is less than or equal to Level. For
            // example, a required level of 12 with a hero at level 10 gives false, and a hero at
            // level 12 gives true.
            var currentValiant = _groupModel.CurrentValiant.Item;

            // バリアントのレベルが装備に必要なレベル以上かを比較する
            CanEquip = newEquipment.RequiredLevel <= currentValiant.Level;

            // モデルの生成に必要なデータをセットする
            EquipmentModels = EquipmentComparisonContentModel
                .CreateTwoComparisonModels(equippedEquipment, newEquipment, currentValiant.Id, ComparisonType.Changing)
                .ToArray();
            // These are the same two items used for EquipmentModels, so index 0 matches
            // EquippedEquipment and index 1 matches SelectedEquipment.
            EquippedEquipment = equippedEquipment;
            SelectedEquipment = newEquipment;
        }

        /// <summary>  
        ///現在比較をしている装備をセットする。
        ///[1]=変更先、[0]=変更元
        /// </summary>  
        public EquipmentComparisonContentModel[] EquipmentModels { get; private set; }

        /// <summary>
        /// 装備出来るか設定に使用するモデル
        /// </summary> 
        public bool CanEquip { get; private set; }

        /// <summary>  
        ///現在装備している装備をセットする
        /// </summary>  
        public DataModels.Equipment EquippedEquipment { get; private set; }

        /// <summary>  
        /// 新規で選択した装備をセットする
        /// </summary>  
        public DataModels.Equipment SelectedEquipment { get; private set; }

        /// <summary>
        /// 現在のバリアントに装備を装備する
        /// </summary>
        public Task AddEquipmentAsync()
        {
            // Equips the item chosen when this page model was built. Choices made after
            // construction are not seen here.
            return _groupModel.AddEquipmentAsync(SelectedEquipment);
        }
    }
}
