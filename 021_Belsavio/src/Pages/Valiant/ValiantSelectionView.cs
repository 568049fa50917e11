/*
 * Shows a list of valiants and turns user input into tasks the caller awaits: AwaitValiantClick
 * gives the template id of a clicked unlocked entry, AwaitValiantShopClick gives the page model's
 * sku groups after the unlock button is pressed, and AwaitReturn completes on the return button.
 * The title and list follow the page model through DataContextChanged and
 * SourcePropertyChangedEvent. Clicking a locked entry opens an unlock info dialog instead, and
 * choosing the point shop there records the choice on the model and emits a key on NavigatedTo.
 */
namespace Belsavio.Pages.Valiant
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;
    using I2.Loc;
    using WelneLio;
    using WelneLio.Audio;
    using WelneLio.UI.Controls;
    using Belsavio.DataModels;
    using Belsavio.Dialog;
    using Belsavio.ResourceModel;
    using TaskStateMachine;
    using UnityEngine;
    using UnityEngine.UI;
    using GeneratedCommon.Tasks;

    [DataContextType(typeof(ValiantSelectionPageModel))]
    public class ValiantSelectionView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private CommonButton _unlockButton;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// One source is shared by pending AwaitValiantClick calls. Once it holds a result or is
        /// cancelled, the next call starts a new source.
        /// </summary>
        TaskCompletionSource<int> _awaitValiantClickSource = new TaskCompletionSource<int>();
        /// <summary>
        /// Feeds NavigatedTo; ChangePage is the only code here that pushes keys into it.
        /// </summary>
        private readonly Subject<TransitionKey> _navigateTo = new Subject<TransitionKey>();

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ValiantSelectionPageModel);
            }
        }

        public ValiantSelectionPageModel ViewModel
        {
            get
            {
                return (ValiantSelectionPageModel)this.DataContext;
            }
        }

        private void OnStart()
        {
            // When a new data context arrives, rebind the click handler and refresh the title and
            // list; a null view model leaves the current display untouched.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    this.SetBindingThis(ViewModel);
                    this.SetTitle(ViewModel?.Title);
                    this.SetContentModels(ViewModel?.ContentModels);
                });

            // Only the "Title" and "ContentModels" property names cause a refresh; any other name
            // is ignored.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Title":
                            this.SetTitle(ViewModel?.Title);
                            break;
                        case "ContentModels":
                            this.SetContentModels(ViewModel?.ContentModels);
                            break;
                    }
                });

            // Applies a view model that is already set when start runs, so the page does not wait
            // for a later context change to show anything.
            if (ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                this.SetTitle(ViewModel?.Title);
                this.SetContentModels(ViewModel?.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _unlockButton.Label = ScriptLocalization.TermDefinition_ValiantSelectionView.ValiantUnlock;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetBindingThis(ValiantSelectionPageModel value)
        {
            // The subscription is stored in DataContextDisposables rather than in this class.
            // Every click plays the sound first, whether or not the entry is unlocked.
            this.DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe(x =>
            {
                this.Play(SoundEffectNames.OkSmall, EnsembleMode.Replace).FireAndForget();
                var item = (ValiantSelectionContentModel)x.EventArgs.Item;
                if (item.IsUnlocked)
                {
                    // TrySetResult completes whatever source is current, even if nobody is
                    // awaiting it. Clicking an unlocked entry with TemplateId 7 before any
                    // AwaitValiantClick call completes the source with 7; the next call then sees
                    // a completed task and replaces the source, so that 7 is never delivered.
                    _awaitValiantClickSource.TrySetResult(item.TemplateId);
                }
                else
                {
                    ShowUnlockInfoDialogAsync(value, item).FireAndForget();
                }
            }));
        }

        public Task<int> AwaitValiantClick(CancellationToken ct)
        {
            // IsCompleted is true after a result, a cancellation or a fault, so each of these
            // makes the next call start a new source.
            if (_awaitValiantClickSource.Task.IsCompleted)
            {
                _awaitValiantClickSource = new TaskCompletionSource<int>();
            }

            var source = _awaitValiantClickSource;
            // The token cancels the shared source captured here, so cancelling one caller's token
            // also cancels the task of every other caller awaiting the same source.
            ct.Register(() =>
            {
                source.TrySetCanceled();
            });

            return source.Task;
        }

        public Task<BuyableItemIdSkuGroup[]> AwaitValiantShopClick(CancellationToken ct)
        {
            // Completes on the first click of the unlock button, or is cancelled through ct.
            var task = _unlockButton.Click.ToFirstTask(ct);

            return task.OnSuccess(() =>
               {
                   var vm = ViewModel;
                   // Reads the model only after the click, so the sku groups are taken as they
                   // stand at that moment; with no view model the result is an empty array.
                   return vm?.SkuGroupsWhereUnlockValiants.ToArray() ?? new BuyableItemIdSkuGroup[0];
               });
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        void SetTitle(string value)
        {
            _titleText.text = value;
        }

        void SetContentModels(IEnumerable<ValiantSelectionContentModel> value)
        {
            // ToArray copies the sequence into the list view as a snapshot, so later changes to
            // the source sequence show only after another refresh. A null sequence makes ToArray
            // throw.
            _contentListView.ItemsSource = value.ToArray();
        }

        public IObservable<TransitionKey> NavigatedTo => _navigateTo;

        Task ShowUnlockInfoDialogAsync(ValiantSelectionPageModel vm, ValiantSelectionContentModel model)
        {
            var ct = this.CancelOnUnsubscribed;
            // The dialog runs as a coroutine tied to CancelOnUnsubscribed, so unsubscribing the
            // view cancels it.
            return TaskHelper.StartCoroutine(ShowUnlockInfoDialogIterator(vm, model, ct), ct, null);
        }

        IEnumerator ShowUnlockInfoDialogIterator(ValiantSelectionPageModel vm, ValiantSelectionContentModel model, CancellationToken ct)
        {
            var task = this.PushModelAsync<ValiantUnlockInfoDialogModel.DialogResult>(new ValiantUnlockInfoDialogModel(model), ct);
            yield return task.AsCoroutine(); //await;

            // The selection is recorded on the page model before the key is emitted. Because
            // Subject.OnNext calls observers synchronously, a NavigatedTo subscriber that reacts
            // at once already sees the selection.
            if (task.Result == ValiantUnlockInfoDialogModel.DialogResult.GoToPointShop)
            {
                vm.SelectedValiantToUnlock(model);
                ChangePage(vm, ValiantSelectionPageModel.TransitionKeyShopSub);
            }
        }

        /// <summary>
        /// Leaves this page for the page of the key.
        /// </summary>
        void ChangePage(ValiantSelectionPageModel vm, TransitionKey key)
        {
            _navigateTo.OnNext(key);
        }
    }
}
