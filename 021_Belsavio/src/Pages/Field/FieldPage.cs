/*
 * Runs the field screen. Initialization sets the camera scale and layout dimension, builds the
 * FieldViewModel from the FieldGroupModel, and waits for preload and the updater connection. It
 * then races the first load against a connection timeout, and LoadedIterator acts on the outcome
 * by resetting the timeout or showing an error and returning to City. The page can be cached and
 * reused, with OnCached and OnRecycled moving the background canvas. DisposeAsync writes the field
 * position back to the group model before disposing the layout and the view.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using Belsavio.Pages.AllianceOperation;
using Belsavio.ResourceModel;
using SystemAsync;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using TaskApplicationExtensions = GeneratedCommon.Tasks.TaskApplicationExtensions;

namespace Belsavio.Pages.Field
{
    public partial class FieldPage : CustomPageBase, IComposite, SystemAsync.IAsyncDisposable,
        Belsavio.Pages.ISpecialFadePage, TaskNavigation.Behaviours.ICacheablePage, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        /// <summary>
        /// HeaderHeight and FooterHeight are subtracted from the screen height in FieldSize.
        /// </summary>
        private const int HeaderHeight = 80;
        private const int FooterHeight = 210;

        private static readonly Vector _cellSize = new Vector(256, 128);

        private FieldGroupModel _data;

        [SerializeField]
        private FieldView _fieldView;

        private FieldDimension _dimension;
        /// <summary>
        /// The outer task completes when either the load task or the timeout task finishes, and its
        /// Result is the winner: true from the load task, false from the timeout.
        /// </summary>
        private Task<Task<bool>> _firstLoad;
        private SystemAsync.IAsyncDisposable _asyncDisposable;

        void TaskNavigation.Behaviours.ICacheablePage.OnCaching()
        {
        }

        /// <summary>
        /// Fading in finishes at once; fading out scales the camera down to 0.05.
        /// </summary>
        Task ISpecialFadePage.FadeAsync(bool fadeOut, CancellationToken ct)
        {
            if (!fadeOut)
                return Task.CompletedTask;

            return this.Scaler.ScaleAsync(0.05f, ct);
        }

        protected override void OnDataContextChanged()
        {
            this._data = (FieldGroupModel)this.DataContext;
        }

        protected override CommonView View
        {
            get
            {
                return _fieldView;
            }
        }

        public override bool HasFadeIn
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// For example, a 1080×1920 screen gives a field of 1080×(1920−80−210) = 1080×1630.
        /// </summary>
        private Vector FieldSize
        {
            get
            {
                var screenSize = this.GetDataBagValue<IScreenSetting>().ScreenSize;
                return new Vector(screenSize.x, screenSize.y - HeaderHeight - FooterHeight);
            }
        }

        private BackgroundCameraScaler Scaler
        {
            get
            {
                return _fieldView.Scaler;
            }
        }

        internal FieldViewModel ViewModel
        {
            get
            {
                return (FieldViewModel)_fieldView.DataContext;
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            if (_fieldView.BackgroundCanvasContent != null && MainScene != null)
            {
                _fieldView.BackgroundCanvasContent.BackgroundCanvas = MainScene.BackgroundCanvas.transform;
                _fieldView.BackgroundCanvasContent.MoveToBackground();
            }
        }

        /// <summary>
        /// finally re-enables the background and moves it back even if resetting the scaler or
        /// storing cell content throws.
        /// </summary>
        public void OnCached()
        {
            try
            {
                Scaler.Reset();
                _fieldView.StoreCellContent();
            }
            finally
            {
                SetActiveBackground(true);
                _fieldView.BackgroundCanvasContent.MoveBackFromBackground();
            }
        }

        public void OnRecycled()
        {
            SetActiveBackground(true);
            _fieldView.BackgroundCanvasContent.MoveToBackground();
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            this.CreateDialogGroup();

            var preloadTask = _fieldView.PreloadAsync(_data.CurrentWorld, ct);
            var subscription = new System.Reactive.Disposables.CompositeDisposable();

            // When the navigation token is cancelled, the current scale is saved to the group
            // model; NaN is stored as null, so RestoreScale skips it next time.
            base.NavigationToken.Register(() => {
                _data.FieldScale = float.IsNaN(Scaler.Scale) ? (float?)null : this.Scaler.Scale;
            });

            base.NavigationToken.Register(() => {
                subscription.Dispose();
            });

            // The minimum scale is set before RestoreScale, because ClampScaleRange uses it.
            Scaler.SetMinScale(_data.ExtentOfFieldView);
            RestoreScale();

            // Layout settings are rebuilt only when the dimension changes, so a reused page with
            // the same screen and minimum scale keeps the existing field layout.
            var dimension = new FieldDimension(_cellSize, FieldSize, Scaler.MinScale);
            if (_dimension != dimension)
            {
                _dimension = dimension;

                _data.FieldLayoutSettings = new FieldLayoutSettings(GetTerrainDataAsync, dimension);
                var matrix = dimension.Matrix;
                _fieldView.BackgroundCanvasContent.SetDataBagValue(matrix);
                _fieldView.BackgroundCanvasContent.SetDataBagValue(_fieldView.FieldLayerGroup);
            }

            var tVm = _data.CreateFieldViewModelAsync(base.NavigationToken);
            if (!tVm.IsCompleted)
                yield return tVm;

            var vm = tVm.Result;

            // The disposer exists as soon as the view model does, so DisposeAsync can release the
            // layout from then on.
            _asyncDisposable = CreateAsyncDisposable(vm);

            if (!_data.IsSinglePlayerTutorial)
            {
                var suspend = this.GetDataBagValue<ISuspend>();
                // Outside the tutorial, returning from suspend starts a new session with the field
                // server; the subscription ends with the navigation token.
                if (suspend != null)
                    subscription.Add(suspend.ReturnFromSuspend.Subscribe(ResessionFieldServer(vm)));
            }

            yield return Task.WhenAll(
                preloadTask,
                vm.LayoutModel.Updater.WaitConnectAsync(ct)
            );

            this._fieldView.DataContext = vm;

            _data.DisableDisplayOptions();

            // The first false from LoadStateChanged marks the load as done and maps to true.
            var tLoad = vm.LayoutModel.Updater.LoadStateChanged
                .Where(x => !x)
                .ToFirstTask(ct)
                .OnSuccess(() => true);

            Task<bool> timeout;
            if (_data.IsSinglePlayerTutorial)
            {
                // In the tutorial the timeout task only ends on cancellation, so it cannot win
                // with false.
                timeout = CancellationTokenExtensions.ToTask<bool>(ct);
            }
            else
            {
                // The timeout length comes from ConnectionTimeout.Current in seconds, and the
                // timeout resolves to false.
                var time = (float)vm.ConnectionTimeout.Current.TotalSeconds;
                timeout = TaskHelper.Delay(time, this, ct).OnSuccess(() => false);
            }

            _firstLoad = Task.WhenAny(tLoad, timeout);
            yield return _firstLoad;

            PlayFieldBgm(_data.GetFieldBgmName());
            subscription.Add(
                _data.FieldBgmNameChanged.Subscribe(name => PlayFieldBgm(name))
            );
        }

        /// <summary>
        /// The returned action starts a new session and then forces a position update at the
        /// layout's current model position.
        /// </summary>
        private static Action ResessionFieldServer(FieldViewModel vm)
        {
            return () =>
            {
                var updater = vm.LayoutModel.Updater;
                updater.Resession();
                updater.UpdatePosition(vm.LayoutModel.Position.ModelPosition, FieldObjectUpdater.UpdateMode.ForceDifference);
            };
        }

        /// <summary>
        /// The disposer captures the group model and layout model. It copies the layout's position
        /// into ModelPosition, so the next view model opens there, and then disposes the layout.
        /// </summary>
        private SystemAsync.IAsyncDisposable CreateAsyncDisposable(FieldViewModel vm)
        {
            var gm = _data;
            var lm = vm.LayoutModel;
            return AsyncDisposable.Create(() => {
                gm.ModelPosition = lm.Position.ModelPosition;
                return lm.DisposeAsync();
            });
        }

        private Task<byte[]> GetTerrainDataAsync(int id)
        {
            var assetManager = this.GetAssetManager();
            return assetManager.GetTerrainDataAsync(id);
        }

        private float? RestoreScale()
        {
            if (!_data.FieldScale.HasValue)
                return null;

            var s = Scaler.ClampScaleRange(_data.FieldScale.Value);
            Scaler.UpdateScale(s);

            return s;
        }

        private void PlayFieldBgm(string bgmName)
        {
            this.Play(bgmName).FireAndForget();
        }

        protected override IEnumerator LoadedIterator
        {
            get
            {
                // Only a winner that ran to completion with false is a timeout; a load result of
                // true, or a cancelled or faulted winner, goes to the else branch and resets the
                // timeout.
                if (_firstLoad.Result.Status == TaskStatus.RanToCompletion && !_firstLoad.Result.Result)
                {
                    // The updater is disposed and the timeout counter incremented before the error
                    // dialog is shown and the page navigates to City.
                    _data.DisposeFieldObjectUpdaterIfStayPresentWorld();
                    ViewModel.ConnectionTimeout.Increment();

                    yield return AwaitTimeoutErrorDialog();

                    MainScene.GroupNavigator.NavigateAsync("City", null)
                        .FireAndForget();
                }
                else
                {
                    ViewModel.ConnectionTimeout.Reset();
                }
            }
        }

        public Task<FieldResult> AwaitRunToEnd(CancellationToken ct)
        {
            // Returns the layout's first result; focus selection is started without being awaited.
            var task = ViewModel.LayoutModel.Result.ToFirstTask(ct);
            ViewModel.SelectFocusPositionAsync(ct).FireAndForget();
            return task;
        }

        public Task<SideMenuResult> AwaitMenuClick(CancellationToken ct)
        {
            return _fieldView.SideMenuResult.ToFirstTask(ct);
        }

        /// <summary>
        /// Null disposables are skipped; _asyncDisposable stays null when initialization never
        /// built a view model.
        /// </summary>
        public Task DisposeAsync()
        {
            var tasks = new[] { _asyncDisposable, (SystemAsync.IAsyncDisposable)_fieldView }
                .Where(x => !(x == null))
                .Select(x => x.DisposeAsync());

            return Task.WhenAll(tasks);
        }

        internal FieldDramaView DramaView
        {
            get
            {
                return _fieldView.DramaView;
            }
        }

        public Task ScrollAsync(PositionIndex modelPosition)
        {
            return _fieldView.ScrollAsync(modelPosition);
        }

        public Task FocusAsync(PositionIndex modelPosition)
        {
            return _fieldView.FocusAsync(modelPosition);
        }

        /// <summary>
        /// The background is toggled only when its active state differs from the requested one.
        /// </summary>
        public void SetActiveBackground(bool active)
        {
            var gObj = _fieldView.BackgroundCanvasContent.BackgroundCanvas.gameObject;
            if (gObj != null && gObj.activeSelf != active)
                gObj.SetActive(active);
        }

        private Task AwaitTimeoutErrorDialog()
        {
            return DialogExtensions.GetDialogGroup(this).ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition.TimeoutError, base.NavigationToken);
        }
    }
}
