/*
 * Lets the player choose troop skins from four lists: march, scout, collection and rally attack.
 * Initialization waits on the page model's LoadAsync, and StartInternal then binds the lists and
 * sets the localized texts. A click on a skin not in use does one of two things. For a locked skin
 * it opens the unlock info dialog, which leads to a purchase follow-up. For an unlocked skin it
 * asks the page model to switch to that skin. Each list and its header stay hidden while the page
 * model's array for that list is null. A list is refreshed when the page model reports that its
 * property changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using TaskNavigation.Behaviours;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Valiant;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.TroopsSkinSelection
{
    [DataContextType(typeof(TroopsSkinSelectionPageModel))]
    public partial class TroopsSkinSelectionPage : PageViewBase<MainScene>,
        IDataContextType,
        IAssetConsumer,
        IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _marchHeaderText;

        [SerializeField]
        private Text _scoutHeaderText;

        [SerializeField]
        private Text _collectionHeaderText;

        [SerializeField]
        private Text _rallyAttackHeaderText;

        [SerializeField]
        private ListView _marchListView;

        [SerializeField]
        private ListView _scoutListView;

        [SerializeField]
        private ListView _collectionListView;

        [SerializeField]
        private ListView _rallyAttackListView;

        [SerializeField]
        private CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(TroopsSkinSelectionPageModel);
            }
        }

        public TroopsSkinSelectionPageModel ViewModel
        {
            get
            {
                return (TroopsSkinSelectionPageModel)DataContext;
            }
        }

        /// <summary>
        /// Binding happens in three ways: on every data context change, on every source property
        /// change, and once right away if a data context is already present.
        /// </summary>
        void OnStart()
        {
            // For a new data context, the click handlers are wired first and then all four lists
            // are filled.
            var changedObservable = DataContextChanged.Subscribe((object dc) =>
            {
                // A null data context leaves the lists as they are.
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetTroopsSkinMarchContents(ViewModel == null ? null : ViewModel.TroopsSkinMarchContents);
                SetTroopsSkinScoutContents(ViewModel == null ? null : ViewModel.TroopsSkinScoutContents);
                SetTroopsSkinCollectionContents(ViewModel == null ? null : ViewModel.TroopsSkinCollectionContents);
                SetTroopsSkinRallyAttackContents(ViewModel == null ? null : ViewModel.TroopsSkinRallyAttackContents);
            });
            // Only the list whose property name changed is refreshed. Other property names are
            // ignored.
            var sourceObservable = SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {

                case "TroopsSkinMarchContents":

                    SetTroopsSkinMarchContents(ViewModel == null ? null : ViewModel.TroopsSkinMarchContents);
                    break;

                case "TroopsSkinScoutContents":

                    SetTroopsSkinScoutContents(ViewModel == null ? null : ViewModel.TroopsSkinScoutContents);
                    break;

                case "TroopsSkinCollectionContents":

                    SetTroopsSkinCollectionContents(ViewModel == null ? null : ViewModel.TroopsSkinCollectionContents);
                    break;

                case "TroopsSkinRallyAttackContents":

                    SetTroopsSkinRallyAttackContents(ViewModel == null ? null : ViewModel.TroopsSkinRallyAttackContents);
                    break;

                }
            });
            // Applies the current data context now, in case it was set before the subscriptions
            // above were made.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTroopsSkinMarchContents(ViewModel == null ? null : ViewModel.TroopsSkinMarchContents);
                SetTroopsSkinScoutContents(ViewModel == null ? null : ViewModel.TroopsSkinScoutContents);
                SetTroopsSkinCollectionContents(ViewModel == null ? null : ViewModel.TroopsSkinCollectionContents);
                SetTroopsSkinRallyAttackContents(ViewModel == null ? null : ViewModel.TroopsSkinRallyAttackContents);
            }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Initialization waits on LoadAsync, so ViewModel must be set beforehand. A null
            // ViewModel throws here.
            yield return ViewModel.LoadAsync();
        }

        protected override void StartInternal()
        {
            // The lists are bound before the localized texts are set.
            OnStart();
            _titleText.text             = ScriptLocalization.TermDefinition_Common.TroopsSkin;
            _marchHeaderText.text       = ScriptLocalization.TermDefinition_TroopsSkinSelectionPage.GoOrReinforcementOrRallyMarshal;
            _scoutHeaderText.text       = ScriptLocalization.TermDefinition_TroopsSkinSelectionPage.Scout;
            _collectionHeaderText.text  = ScriptLocalization.TermDefinition_TroopsSkinSelectionPage.Collection;
            _rallyAttackHeaderText.text = ScriptLocalization.TermDefinition_TroopsSkinSelectionPage.RallyAttack;
            _returnButton.Label         = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetBindingThis(TroopsSkinSelectionPageModel value)
        {
            // All four lists share one handler. The value used is the page model captured when
            // binding happened; it is not read again on each click. Each subscription goes into
            // DataContextDisposables.
            DataContextDisposables.Add(
                _marchListView.ItemClicked.Subscribe(m =>
                    ShowTroopsSkinDialogAsync(value, m).FireAndForget()
                )
            );
            DataContextDisposables.Add(
                _collectionListView.ItemClicked.Subscribe(m =>
                    ShowTroopsSkinDialogAsync(value, m).FireAndForget()
                )
            );
            DataContextDisposables.Add(
                _scoutListView.ItemClicked.Subscribe(m =>
                    ShowTroopsSkinDialogAsync(value, m).FireAndForget()
                )
            );
            DataContextDisposables.Add(
                _rallyAttackListView.ItemClicked.Subscribe(m =>
                    ShowTroopsSkinDialogAsync(value, m).FireAndForget()
                )
            );
        }

        /// <summary>
        /// A locked skin opens its unlock info dialog; an unlocked one not in use is put in use.
        /// </summary>
        Task ShowTroopsSkinDialogAsync(TroopsSkinSelectionPageModel vm, ItemEventPattern m)
        {
            // Non-content items and the skin already in use do nothing and return a task that is
            // already completed.
            var content = m.EventArgs.Item as TroopsSkinSelectionContentModel;
            if (content == null || content.IsSelected)
            {
                return Task.CompletedTask;
            }
            if (content.IsLocked)
            {
                // A locked skin runs the unlock flow as a coroutine bound to NavigationToken.
                return TaskHelper.StartCoroutine(PurchaceItemIterator(vm, content.Master, NavigationToken), NavigationToken, null);
            }
            // An unlocked skin that is not in use is switched to through the page model.
            return vm.ChangeTroopsSkinAsync(content.Master);
        }

        /// <summary>
        /// Shows the unlock info dialog and waits for its result. Any result other than Buy ends
        /// the flow with nothing more shown.
        /// </summary>
        IEnumerator PurchaceItemIterator(TroopsSkinSelectionPageModel vm, TroopsSkinMaster master, CancellationToken ct)
        {
            var result = new ValiantUnlockInfoDialogModel(master);
            var resultTask = result.Activate(this, ct);
            yield return resultTask;

            if (resultTask.Result == ValiantUnlockInfoDialogModel.DialogResult.Buy)
            {
                // The master is read back from the dialog model rather than taken from the
                // method's parameter.
                TroopsSkinMaster buyingMaster = result.Master;
                string productId = buyingMaster.GetProductId();
                // If PaymentKit reports the purchase of this product id as failed, the flow ends
                // here. Otherwise the dialog's error dialog is shown and awaited.
                if (gu3.Payment.PaymentKit.IsProductPurchaseFailed(productId))
                {
                    yield break;
                }
                var dialogTask = result.ShowErrorDialog(this, ct);
                yield return dialogTask;
            }
        }

        private void SetTroopsSkinMarchContents(TroopsSkinSelectionContentModel[] value)
        {
            SetTroopsSkinContents(value, _marchListView, _marchHeaderText);
        }

        private void SetTroopsSkinCollectionContents(TroopsSkinSelectionContentModel[] value)
        {
            SetTroopsSkinContents(value, _collectionListView, _collectionHeaderText);
        }

        private void SetTroopsSkinScoutContents(TroopsSkinSelectionContentModel[] value)
        {
            SetTroopsSkinContents(value, _scoutListView, _scoutHeaderText);
        }

        private void SetTroopsSkinRallyAttackContents(TroopsSkinSelectionContentModel[] value)
        {
            SetTroopsSkinContents(value, _rallyAttackListView, _rallyAttackHeaderText);
        }

        private void SetTroopsSkinContents(TroopsSkinSelectionContentModel[] value, ListView listView, Text text)
        {
            // Only null hides a section. An empty array keeps the list and its header visible,
            // with no items.
            bool isShowHeader = value != null;
            listView.gameObject.SetActive(isShowHeader);
            // The header text's parent object is toggled, so the whole header container hides
            // together with the list.
            text.transform.parent.gameObject.SetActive(isShowHeader);
            // Set even when null, so the list's data context always matches the page model's
            // array.
            listView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first click of the back button after this call. The ct token
            // cancels the wait.
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
