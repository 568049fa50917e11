/*
 * Dialog shown when equipment cannot be produced because the equipment inventory is full. It
 * offers to extend capacity, to sell equipment, or to close. OnInitialized sets the fixed texts
 * and sounds and wires each button. Extend and sell close at once with their own result, while the
 * close button goes through Close() with Result already set to Close. Binding a
 * SmithyEquipmentCapacityLackDialogModel only shows or hides the extend group through CanExtend,
 * both in SetData and when the model reports a CanExtend change.
 */
using System;
using WelneLio;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio.Pages.Smithy
{
    // [日基004]
    // ② アイテム枠拡張ダイアログ
    // Belsavio.Pages.Smithy/SmithyEquipmentCapacityLackDialog
    [DataContextType(typeof(SmithyEquipmentCapacityLackDialogModel))]
    public class SmithyEquipmentCapacityLackDialog : ResultDialogBase<ConfirmationEquipmentCapacityDialogMenuResult>, IDataContextType
    {
        // タイトルのテキスト
        [SerializeField]
        private Text _titleText;
        // 説明のテキスト
        [SerializeField]
        private Text _descriptionText;
        // 装備アイテム枠拡張のグループ
        [SerializeField]
        private GameObject _extendGroup;
        // 装備アイテム枠拡張の説明
        [SerializeField]
        private Text _extendText;
        // 装備アイテム枠拡張のボタン
        [SerializeField]
        private CommonButton _extendButton;
        // 売却の説明
        [SerializeField]
        private Text _sellText;
        // 売却のボタン
        [SerializeField]
        private CommonButton _sellButton;
        // キャンセルのボタン
        [SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType => typeof(SmithyEquipmentCapacityLackDialogModel);

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            // 初期化
            _titleText.text = "装備アイテム所持数上限";
            _descriptionText.text = "装備アイテム所持数が上限に達しているため、\n装備を生産することができません";
            _extendText.text = "装備アイテム枠を拡張";
            _sellText.text = "装備アイテムを売却";
            _extendButton.Label = "拡張";
            _sellButton.Label = "売却";
            _closeButton.Label = "閉じる";

            // Extend and sell pass their result straight to CloseImmediately, so they do not go
            // through the Result property.
            _extendButton.Sound = SoundEffectNames.Ok;
            _extendButton.Click.Subscribe(_ =>
            {
                // クローズ
                CloseImmediately(ConfirmationEquipmentCapacityDialogMenuResult.Extend);
            });
            _sellButton.Sound = SoundEffectNames.Ok;
            _sellButton.Click.Subscribe(_ =>
            {
                // クローズ
                CloseImmediately(ConfirmationEquipmentCapacityDialogMenuResult.Sell);
            });
            _closeButton.Sound = SoundEffectNames.Cancel;
            // Result is preset to Close, because the close button calls Close() without passing a
            // result, unlike the other two buttons.
            Result = ConfirmationEquipmentCapacityDialogMenuResult.Close;
            _closeButton.Click.Subscribe(_ =>
            {
                // クローズ
                Close();
            });
        }

        /// <summary>
        /// 枠拡張可能.
        /// </summary>
        [BindingProperty("CanExtend")]
        public bool CanExtend
        {
            set
            {
                // When extending is not possible, the extend group is hidden rather than disabled.
                _extendGroup.SetActive(value);
            }
        }

        public SmithyEquipmentCapacityLackDialogModel ViewModel => (SmithyEquipmentCapacityLackDialogModel)DataContext;

        /// <summary>
        /// このビューに、ビューモデルを文字列化したデータを設定する.
        /// </summary>
        /// <param name="source"></param>
        protected override void SetData(object source)
        {
            if (source == null) return;
            // With Unity's overloaded equality, this is true for a destroyed component, so nothing
            // is bound to it.
            if (this == null) return;
            var data = source as SmithyEquipmentCapacityLackDialogModel;
            if (data == null)
            {
                // Only SmithyEquipmentCapacityLackDialogModel is accepted, and any other type
                // throws.
                throw new System.InvalidCastException(source.GetType() + " can't cast " + typeof(SmithyEquipmentCapacityLackDialogModel).FullName);
            }

            // 基底メソッド(ビューモデルを代入)
            base.SetData(source);

            // ビューを初期化する
            SetData(data);
        }

        private void SetData(SmithyEquipmentCapacityLackDialogModel data)
        {
            // 装備の枠拡張の可能性
            CanExtend = data.CanExtend;
        }

        /// <summary>
        /// このビューで(グローバルに)変更されたデータが反映されるたび実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as SmithyEquipmentCapacityLackDialogModel;
            if (data == null) return;
        }

        /// <summary>
        /// このビューのデータコンテキストのプロパティが更新されるたび実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as SmithyEquipmentCapacityLackDialogModel;
            if (data == null) return;

            // nameof(CanExtend) names this view's property, which has the same name as the model's
            // property it mirrors.
            if ((e.PropertyName == nameof(CanExtend)))
            {
                this.CanExtend = data.CanExtend;
            }
        }
    }
}
