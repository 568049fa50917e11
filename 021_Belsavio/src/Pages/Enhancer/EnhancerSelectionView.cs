/*
 * A Unity view for the enhancer selection page: a grid of enhancer thumbnails, a sort button and a
 * back button, bound to an EnhancerSelectionViewModel. SetData checks and attaches the view model,
 * copies its CurrentSort, Enhancers and ViewPosition into this view's binding properties, then
 * wires the sort button. After that, values flow both ways: OnPropertyChanged copies the view's
 * CurrentSort and ViewPosition into the view model, and SourcePropertyChanged pulls CurrentSort,
 * Enhancers and ViewPosition back from it. The page is driven through AwaitReturn and
 * AwaitEnhancerClick, each of which completes on the first matching click.
 */
namespace Belsavio.Pages.Enhancer
{
    using System;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using I2.Loc;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.Controls;
    using Belsavio.DataModels;
    using Belsavio.Dialog;
    using Belsavio.ResourceModel;

    [DataContextType(typeof(EnhancerSelectionViewModel))]
    public class EnhancerSelectionView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, ISortDialogUser
    {
        [UnityEngine.SerializeField]
        UnityEngine.UI.Text _titleText;

        [UnityEngine.SerializeField]
        CommonButton _sortButton;

        [UnityEngine.SerializeField]
        ScrollRectManager _scrollManager;

        [UnityEngine.SerializeField]
        UnityEngine.UI.Text _contentListText;

        [UnityEngine.SerializeField]
        VirtualizingGridListView _contentListView;

        [UnityEngine.SerializeField]
        private CommonButton _returnButton;

        ItemSort _currentSort;

        Type IDataContextType.DataContextType
        {
            get { return typeof(EnhancerSelectionViewModel); }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition.Enhancer;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            _sortButton.Label = ScriptLocalization.TermDefinition.SortEnhancer;
        }

        void OnDataInitialized(EnhancerSelectionViewModel data)
        {
            // The subscription is added to DataContextDisposables so it is released with the other
            // data-context subscriptions; each click starts a sort dialog that is not awaited.
            var ct = CancelOnUnsubscribed;

            DataContextDisposables.Add(_sortButton.Click.Subscribe(_ => ShowSortDialogAsync(data, ct).FireAndForget()));
        }

        async Task ShowSortDialogAsync(EnhancerSelectionViewModel data, CancellationToken ct)
        {
            // The current sort is passed as the dialog's starting choice, and a null result leaves
            // the sort unchanged. A new value reported as "CurrentSort" is copied to the view
            // model by OnPropertyChanged, and the view model's setter re-sorts the list.
            var result = await this.ShowSortDialog(SortLocation.InventoryEnhancer, CurrentSort, ct);

            if (result != null)
            {
                CurrentSort = result;
            }
        }

        [BindingProperty("CurrentSort")]
        public ItemSort CurrentSort
        {
            get
            {
                return _currentSort;
            }
            set
            {
                this.SetProperty(ref _currentSort, value, "CurrentSort");
            }
        }

        [BindingProperty("Enhancers")]
        public Common.Thumbnail.EnhancerThumbnailContentModel[] Enhancers
        {
            set
            {
                // An empty array shows the no-enhancer message, and any other array clears that
                // text.
                _contentListText.text = (value.Length > 0) ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoEnhancer;
                _contentListView.ItemsSource = value;
            }
        }

        [BindingProperty("ViewPosition")]
        public float? ViewPosition
        {
            get
            {
                // Reads the scroll manager directly, so the value includes any scrolling the user
                // has done since the last set.
                return _scrollManager.VerticalNormalizedPosition;
            }
            set
            {
                _scrollManager.SetVerticalNormalizedPosition(value);
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is set before waiting, and the task completes on the first click
            // only.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<Enhancer> AwaitEnhancerClick(CancellationToken ct)
        {
            // Each click plays a sound and casts the clicked item to a thumbnail model.
            // ToFirstTask then completes with the enhancer from the first click.
            return _contentListView.ItemClicked
                .Select(x =>
                {
                    this.Play(SoundEffectNames.OkSmall);
                    return ((Common.Thumbnail.EnhancerThumbnailContentModel)x.EventArgs.Item).Enhancer;
                })
                .ToFirstTask(ct);
        }
        public EnhancerSelectionViewModel ViewModel => (EnhancerSelectionViewModel)DataContext;

        protected override void SetData(object source)
        {
            // A null source is ignored and leaves the current context in place. A source of any
            // other type throws below.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as EnhancerSelectionViewModel;

            if (data == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Enhancer.EnhancerSelectionViewModel");
            }

            // The base call runs first so DataContext already holds the view model when the typed
            // overload's assignments fire property callbacks that read it.
            base.SetData(source);
            SetData(data);
        }

        void SetData(EnhancerSelectionViewModel data)
        {
            CurrentSort = data.CurrentSort;
            Enhancers = data.Enhancers;
            ViewPosition = data.ViewPosition;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // Only CurrentSort and ViewPosition flow from view to model. Enhancers has no getter
            // here and only flows from the model.
            var vm = DataContext as EnhancerSelectionViewModel;

            if (vm == null)
            {
                return;
            }

            if (e.PropertyName == "CurrentSort")
            {
                vm.CurrentSort = CurrentSort;
            }

            if (e.PropertyName == "ViewPosition")
            {
                vm.ViewPosition = ViewPosition;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            // Without a view model as DataContext, notifications from the source are not applied.
            var vm = DataContext as EnhancerSelectionViewModel;

            if (vm == null)
            {
                return;
            }

            if (e.PropertyName == "CurrentSort")
            {
                CurrentSort = vm.CurrentSort;
            }

            if (e.PropertyName == "Enhancers")
            {
                Enhancers = vm.Enhancers;
            }

            if (e.PropertyName == "ViewPosition")
            {
                ViewPosition = vm.ViewPosition;
            }
        }
    }
}
