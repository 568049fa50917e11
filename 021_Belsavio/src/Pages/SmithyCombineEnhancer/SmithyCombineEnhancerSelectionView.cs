/*
 * Drives a Unity screen where the player picks an enhancer. It fills a virtualizing grid from the
 * page model's Enhancers and shows a message when that list is empty. It also applies the model's
 * stored scroll position and exposes the current one. OnStart pushes Enhancers and ViewPosition
 * into the controls when a model is already set, when the data context changes and when those
 * properties are raised. The sort dialog writes its result straight back to the model's
 * CurrentSort. A valid search condition goes through a subject that AwaitSearch turns into a task,
 * and return and item clicks become awaitable tasks as well.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
    [DataContextType(typeof(SmithyCombineEnhancerSelectionPageModel))]
    public class SmithyCombineEnhancerSelectionView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IHelpDialogUser, ISortDialogUser
    {
        [SerializeField] Text _titleText = null;
        [SerializeField] CommonButton _sortButton = null;
        [SerializeField] ScrollRectManager _scrollManager = null;
        [SerializeField] Text _contentListText = null;
        [SerializeField] VirtualizingGridListView _contentListView = null;
        [SerializeField] CommonButton _returnButton = null;
        [SerializeField] CommonButton _searchButton = null;

        /// <summary>
        /// A Subject keeps no past values, so a search condition reaches only a caller that is
        /// already waiting in AwaitSearch when the filter dialog emits it.
        /// </summary>
        ISubject<AbilityFilterCondition> _searched = new Subject<AbilityFilterCondition>();

        Type IDataContextType.DataContextType => typeof(SmithyCombineEnhancerSelectionPageModel);

        public SmithyCombineEnhancerSelectionPageModel ViewModel => (SmithyCombineEnhancerSelectionPageModel)DataContext;

        void OnStart()
        {
            // A null context means the model was cleared, so nothing is bound or refreshed.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // Each non-null context adds a fresh pair of button subscriptions, and those
                // subscriptions capture this model.
                SetBindingThis(ViewModel);

                SetEnhancers(ViewModel?.Enhancers);
                SetViewPosition(ViewModel?.ViewPosition);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Enhancers):
                        SetEnhancers(ViewModel?.Enhancers);
                        break;
                    case nameof(ViewModel.ViewPosition):
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                    // A sort change needs nothing from this view; the sort dialog already wrote
                    // the new value into the model.
                    case nameof(ViewModel.CurrentSort):
                        break;
                    default:
                        break;
                }
            });

            // Applies a model that is already set when OnStart runs, so the view does not wait for
            // a change event to show it.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEnhancers(ViewModel?.Enhancers);
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition_Common.EnhanceCard;
            _sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            OnStart();
        }

        void SetBindingThis(SmithyCombineEnhancerSelectionPageModel value)
        {
            // Both subscriptions go into DataContextDisposables together with the rest of this
            // context's subscriptions.
            DataContextDisposables.Add(
                _sortButton.Click.Subscribe(() =>
                {
                    ShowSortDialogIterator(value).FireAndForget();
                }),
                _searchButton.Click.Subscribe(() =>
                {
                    // The dialog flow is an iterator, so it is started as a coroutine and its task
                    // is not awaited.
                    ShowFilterAbilitiesDialogIterator(value).StartCoroutine().FireAndForget();
                })
            );
        }

        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
        {
            return _searched.ToFirstTask(ct);
        }

        Task ShowSortDialogIterator(SmithyCombineEnhancerSelectionPageModel value)
        {
            // The dialog opens at the SmithyCombineMaterial sort location with the model's current
            // sort preselected. A null result leaves CurrentSort unchanged.
            return this.ShowSortDialog(SortLocation.SmithyCombineMaterial, value.CurrentSort, this.GetNavigationToken()).OnSuccess(result =>
            {
                if (result != null)
                {
                    value.CurrentSort = result;
                }
            });
        }

        System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(SmithyCombineEnhancerSelectionPageModel value)
        {
            // GetAllAbilities is passed as a method group and is not called here. The dialog
            // searches any body part.
            var dm = new FilterAbilitiesDialogModel(value.GetAllAbilities, null, BodyPart.Any, false, false, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEnhancer);
            var task = this.ShowFilterAbilitiesDialog(dm);
            // Waits until the dialog closes; task.Result is read only after that.
            yield return task.AsCoroutine();

            var result = task.Result;
            // A closed dialog gives no valid condition, and no search.
            if (result.IsValid)
            {
                _searched.OnNext(result);
            }

        }

        void SetEnhancers(EnhancerThumbnailContentModel[] value)
        {
            // EmptyIfNull makes a null list count as empty. A null or zero-length list shows
            // NoCardFound, and one or more entries clears the text.
            _contentListText.text = value.EmptyIfNull().Any()
                ? string.Empty
                : ScriptLocalization.TermDefinition_SmithyCombineEnhancerSelectionView.NoCardFound;
            // The grid receives its own array copy of the entries.
            _contentListView.DataContext = value.ToArray();
        }

        void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        public float ViewPosition
        {
            // Reports the scroll manager's current vertical normalized position, the same value
            // that SetViewPosition sets from the model.
            get { return _scrollManager.VerticalNormalizedPosition; }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The Cancel sound is assigned on every call, before waiting for the click.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<DataModels.Enhancer> AwaitEnhancerClick(CancellationToken ct)
        {
            // The click sound plays before the item is unwrapped. Every grid item must be an
            // EnhancerThumbnailContentModel or the cast throws.
            return _contentListView.ItemClicked.ToFirstTask(ct).OnSuccess(x =>
            {
                this.Play(SoundEffectNames.OkSmall, EnsembleMode.OnlyOnce);
                return ((EnhancerThumbnailContentModel)x.EventArgs.Item).Enhancer;
            });
        }
    }
}
