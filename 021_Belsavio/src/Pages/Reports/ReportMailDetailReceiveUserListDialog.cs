/*
 * Shows a dialog that lists a report mail's recipients from its view model, with a localized title
 * and a close button. StartInternal first calls OnStart, then sets the title text, button label
 * and sound, and makes a click close the dialog. OnStart makes SetReceiveUsers hand the view
 * model's ReceiveUsers array to the list view as its DataContext. This happens when the data
 * context changes, when ReceiveUsers raises a change, and once at start if a view model is already
 * set.
 */
using System;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine.UI;
using GeneratedCommon.Data;

namespace Belsavio.Pages.Reports
{
    [WelneLio.DataContextType(typeof(ReportMailDetailReceiveUserListDialogModel))]
    public class ReportMailDetailReceiveUserListDialog : DialogBase, WelneLio.IDataContextType
    {
        /// <summary>
        /// タイトル
        /// </summary>
        [UnityEngine.SerializeField] private Text _titleText = null;

        /// <summary>
        /// 一覧
        /// </summary>
        [UnityEngine.SerializeField] private ListView _contentListView = null;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [UnityEngine.SerializeField] private CommonButton _closeButton = null;

        /// <summary>
        /// DataContextのタイプを取得します。
        /// </summary>
        System.Type WelneLio.IDataContextType.DataContextType => typeof(ReportMailDetailReceiveUserListDialogModel);

        /// <summary>
        /// ViewModelを取得します。
        /// </summary>
        public ReportMailDetailReceiveUserListDialogModel ViewModel => (ReportMailDetailReceiveUserListDialogModel)this.DataContext;

        /// <summary>
        /// Each of the three paths ends in SetReceiveUsers. The direct call at the end covers a
        /// view model that is already present when OnStart runs.
        /// </summary>
        private void OnStart()
        {
            // ビューのデータコンテクストが変更された場合
            this.DataContextChanged.Subscribe(dc =>
            {
                // ビューモデルがない場合
                if (this.ViewModel == null)
                {
                    // 処理終了
                    return;
                }
                // ビューのデータコンテクストを設定
                this.SetReceiveUsers(ViewModel == null ? null : this.ViewModel.ReceiveUsers);
            });

            // ビューモデルのプロパティを監視
            //   * SourcePropertyChangedEvent:
            //         プロパティ変更イベントを通知するインスタンスを取得
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                // The switch handles only the ReceiveUsers property name. Notifications for any
                // other property are ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.ReceiveUsers):
                        this.SetReceiveUsers(ViewModel == null ? null : ViewModel.ReceiveUsers);
                        break;
                }
            });

            if (ViewModel != null)
            {
                this.SetReceiveUsers(ViewModel == null ? null : ViewModel.ReceiveUsers);
            }
        }

        /// <summary>
        /// 開始時の処理を実行します。
        /// </summary>
        protected override void StartInternal()
        {
            // OnStart runs before the title and close button are set up, so the list bindings are
            // in place first.
            OnStart();

            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailDetailReceiveUserListDialog.ListOfDestinations;
            this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            this._closeButton.Sound = SoundEffectNames.Cancel;
            // The click subscription is kept in Disposables, and any click closes the dialog.
            this.Disposables.Add(this._closeButton.Click.Subscribe(_ => this.Close()));
        }

        /// <summary>
        /// ビューのデータコンテクストを設定します。
        /// </summary>
        private void SetReceiveUsers(ReportMailAddressSelectionContentModel[] value)
        {
            // The whole array replaces the list view's previous DataContext, and a null value is
            // passed on unchanged.
            this._contentListView.DataContext = value;
        }
    }
}
