/*
 * Drives the troop suite configuration page. It shows the hero, soldier, preset and boost lists of
 * its page model along with the soldier quantity and payload values, and it enables saving only
 * while the model reports unsaved changes. Binding wires the save button, preset list and boost
 * list to the model, and calls InitializePage once every soldier list item has finished
 * initialising. Saving and switching presets run as cancellable coroutines that may ask for
 * confirmation first. AwaitReturn, which the navigator awaits, finishes when the user is allowed
 * to leave.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Pages.Field;
using Belsavio.Pages.TroopsSuitePage;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.TroopsSuiteConfig
{
    [DataContextType(typeof(TroopsSuiteConfigPageModel))]
    public partial class TroopsSuiteConfigPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        private Text _titleText;
        /// <summary>
        /// The label texts get fixed localised strings in StartInternal, while the value texts
        /// follow the model's SoldierQuantity and Payload.
        /// </summary>
        [SerializeField]
        private Text _quantityLabelText;
        [SerializeField]
        private Text _quantityValueText;
        [SerializeField]
        private Text _payloadLabelText;
        [SerializeField]
        private Text _payloadValueText;
        [SerializeField]
        private Text _boostHeaderText;
        [SerializeField]
        private ListView _boostListView;
        [SerializeField]
        private Text _heroHeaderText;
        [SerializeField]
        private ContentControl _heroContentControl;
        [SerializeField]
        private Text _soldierHeaderText;
        [SerializeField]
        private ListView _soldierListView;
        /// <summary>
        /// Holds the empty-list message, or an empty string when soldiers exist.
        /// </summary>
        [SerializeField]
        private Text _soldierListText;
        /// <summary>
        /// Preset list; clicking an item may switch the preset after a confirmation.
        /// </summary>
        [SerializeField]
        private ListView _suiteListView;
        /// <summary>
        /// The return button is watched by AwaitReturn rather than by a binding subscription.
        /// </summary>
        [SerializeField]
        private CommonButton _returnButton;
        [SerializeField]
        private CommonButton _saveButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(TroopsSuiteConfigPageModel); }
        }

        public TroopsSuiteConfigPageModel ViewModel
        {
            get { return (TroopsSuiteConfigPageModel)DataContext; }
        }

        /// <summary>
        /// 開始処理
        /// </summary>
        private void OnStart()
        {
            // Rebinds everything for each new non-null page model, including a new set of button
            // and list subscriptions.
            this.DataContextChanged
            .Subscribe(dc =>
            {
                if(ViewModel == null) return;

                SetBindingThis(ViewModel);
                SetSoldierQuantity(ViewModel == null ? null : ViewModel.SoldierQuantity);
                SetPayload(ViewModel == null ? 0 : ViewModel.Payload);
                SetIsDirty(ViewModel == null ? false : ViewModel.IsDirty);
            });

            // Only SoldierQuantity, Payload and IsDirty update the view here; the other listed
            // properties are ignored, so a replaced list array is not rebound by this handler.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(TroopsSuiteConfigPageModel.SoldierQuantity):
                        SetSoldierQuantity(ViewModel == null ? null : ViewModel.SoldierQuantity);
                        break;
                    case nameof(TroopsSuiteConfigPageModel.Payload):
                        SetPayload(ViewModel == null ? 0 : ViewModel.Payload);
                        break;
                    case nameof(TroopsSuiteConfigPageModel.SmallMasterTroopsSuiteSettings):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.SoldierContents):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.MarchSoldierCapacity):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.SuiteToggleContents):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.IsSelectingCreatedPreset):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.IsAllCleared):
                        break;
                    case nameof(TroopsSuiteConfigPageModel.IsDirty):
                        SetIsDirty(ViewModel == null ? false : ViewModel.IsDirty);
                        break;
                    case nameof(TroopsSuiteConfigPageModel.BoostContents):
                        break;
                }
            });

            // Binds a model that is already present when OnStart runs.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetSoldierQuantity(ViewModel == null ? null : ViewModel.SoldierQuantity);
                SetPayload(ViewModel == null ? 0 : ViewModel.Payload);
                SetIsDirty(ViewModel == null ? false : ViewModel.IsDirty);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            // Static labels come from localisation terms and are set once the bindings are in
            // place.
            _titleText.text = I2.Loc.ScriptLocalization
                .TermDefinition_TroopsSuiteConfigPage.TroopsSuite;
            _quantityLabelText.text = I2.Loc.ScriptLocalization
                .TermDefinition_FieldMarchDialog.MarchingSoldierCount;
            _payloadLabelText.text = I2.Loc.ScriptLocalization
                .TermDefinition_FieldMarchDialog.TransportationPower;
            _boostHeaderText.text = I2.Loc.ScriptLocalization
                .TermDefinition_TroopsSuiteConfigPage.SoldierQuantityBoostSetting;
            _heroHeaderText.text = I2.Loc.ScriptLocalization
                .TermDefinition_TroopsSuiteConfigPage.ValiantSetting;
            _soldierHeaderText.text = I2.Loc.ScriptLocalization
                .TermDefinition_TroopsSuiteConfigPage.SoldierQuantitySetting;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
            _saveButton.Label = I2.Loc.ScriptLocalization
                .TermDefinition_TroopsSuiteConfigPage.Save;
        }
        /// <summary>
        /// ページのデータを読み込みます。
        /// </summary>
        private void SetBindingThis(TroopsSuiteConfigPageModel value)
        {
            // Fills the hero, soldier, preset and boost areas from the model before wiring input.
            SetHeroContent(value.Valiant);
            SetSoldierContents(value.SoldierContents);
            SetSuiteToggleContents(value.SuiteToggleContents);
            SetBoostContents(value.BoostContents);

            // The token is read once and shared by every coroutine started from these handlers.
            var ct = CancelOnUnsubscribed;
            // Save and preset clicks start coroutines that may show dialogs, while boost clicks
            // change the model's boost directly.
            DataContextDisposables.Add(
                _saveButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(OnClickSaveIterator(value, ct), ct, null).FireAndForget()),
                _suiteListView.ItemClicked.Subscribe<TroopsSuiteToggleContentModel>(x => OnClickSuiteAsync(value, x, ct).FireAndForget()),
                _boostListView.ItemClicked.Subscribe<TroopsSuiteBoostToggleContentModel>(x => value.ChangeBoost(x)));

            // Waits for the InitializedTask of each soldier list item that has a
            // FieldMarchSoldierContent, counting other items as done, then calls InitializePage;
            // with no items the wait completes at once.
            Task.WhenAll(_soldierListView.Items.Select(x =>
            {
                var content = x.GetComponent<FieldMarchSoldierContent>();
                return content != null
                    ? content.InitializedTask
                    : Task.CompletedTask;
            })).Fire(_ => value.InitializePage());
        }

        /// <summary>
        /// 勇士領域を設定します。
        /// </summary>
        private void SetHeroContent(object contentModel)
        {
            _heroContentControl.DataContext = contentModel;
        }

        /// <summary>
        /// 兵種領域を設定します。
        /// </summary>
        private void SetSoldierContents(IList value)
        {
            // A null or empty list shows the no-soldier message, and any item clears it.
            _soldierListText.text = value != null && value.Count > 0
                ? string.Empty
                : I2.Loc.ScriptLocalization.TermDefinition_FieldMarchDialog.NoSoldierAvailableForMarch;
            _soldierListView.DataContext = value;
        }

        private void SetSuiteToggleContents(IList value)
        {
            _suiteListView.DataContext = value;
        }

        private void SetBoostContents(IList value)
        {
            _boostListView.DataContext = value;
        }

        private void SetSoldierQuantity(Fraction<long> value)
        {
            // TermExtensions.Format renders the fraction of soldiers.
            _quantityValueText.text = TermExtensions.Format(value);
        }

        private void SetPayload(long value)
        {
            // The payload is shown with digit separators.
            _payloadValueText.text = value.ToSeparateString();
        }

        /// <summary>
        /// 変更中か否かを設定します
        /// </summary>
        private void SetIsDirty(bool value)
        {
            // Save is clickable only while the model reports unsaved changes.
            _saveButton.Interactable = value;
        }

        /// <summary>
        /// Saves the preset: quantities over the capacity or a type's maximum are refused, and a preset
        /// that already holds saved data is overwritten only once confirmed.
        /// </summary>
        private IEnumerator OnClickSaveIterator(TroopsSuiteConfigPageModel value, CancellationToken ct)
        {
            // When IsAvailableSave rejects the current quantities, the warning is shown and
            // nothing is saved.
            if (!value.IsAvailableSave())
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TroopsSuiteConfigPage.CanNotSaveIllegalSoldierQuantity, ct);
                yield break;
            }

            // Overwriting a created preset needs a yes; cancellation or a no ends the coroutine
            // without saving.
            if (value.IsSelectingCreatedPreset)
            {
                var t = this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TroopsSuiteConfigPage.ConfirmOverwrite, ct);
                yield return t;
                if (ct.IsCancellationRequested || !t.Result) yield break;
            }

            value.Save();
        }

        /// <summary>
        /// 編成を開放します。
        /// </summary>
        private Task OnClickSuiteAsync(TroopsSuiteConfigPageModel value,
                                       TroopsSuiteToggleContentModel suite,
                                       CancellationToken ct)
        {
            // Wraps the iterator as a task so the list click handler can fire and forget it.
            return TaskHelper.StartCoroutine(OnClickSuiteIterator(value, suite, ct), ct, null);
        }

        /// <summary>
        /// 編成を開放します。
        /// </summary>
        private IEnumerator OnClickSuiteIterator(TroopsSuiteConfigPageModel value,
                                                 TroopsSuiteToggleContentModel suite,
                                                 CancellationToken ct)
        {
            // Switching presets with unsaved changes asks first; declining keeps the current edits
            // and the current preset.
            if (value.IsDirty)
            {
                var t = this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TroopsSuiteConfigPage.ChangeSuiteButNotSavedData, ct);
                yield return t;
                if (ct.IsCancellationRequested || !t.Result) yield break;
            }

            // ChangePreset runs only when there were no pending changes or the discard was
            // confirmed.
            value.ChangePreset(suite);
        }

        #region 戻るボタンの監視処理
        /// <summary>
        /// 戻るボタンを監視する処理イテレータされる
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            // Completion of this task is what the navigator turns into PageBack.
            return TaskHelper.StartCoroutine(AwaitReturnIterator(ct), ct, null);
        }

        /// <summary>
        /// 戻るボタンを監視する処理
        /// 変更があるときは確認ダイアログを表示する
        /// </summary>
        private IEnumerator AwaitReturnIterator(CancellationToken ct)
        {
            // Loops until leaving is allowed. Each return click ends the wait at once when there
            // is no model or nothing is unsaved; otherwise a confirmation is shown, a yes ends the
            // wait and a no goes back to waiting for the next click. For example, with unsaved
            // changes, a click answered no and then a click answered yes finishes on the second
            // click.
            while (!ct.IsCancellationRequested)
            {
                yield return _returnButton.Click.ToFirstTask(ct);
                // A cancellation during the wait ends the watcher without showing a dialog.
                if (ct.IsCancellationRequested) yield break;

                var vm = ViewModel;
                if (vm == null) yield break;
                if (!vm.IsDirty) yield break;

                var t = this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_TroopsSuiteConfigPage.LeavePageButNotSavedData, ct);
                yield return t;
                if (ct.IsCancellationRequested || t.Result) yield break;
            }
        }
        #endregion
    }
}
