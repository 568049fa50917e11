/*
 * Connects a terrain view model, a field object updater and a FieldPositionManager into one field
 * screen model, and turns cell taps into selection events. A tap goes from a cell's Clicked stream
 * through OnCellClickAsync, which raises either the object-selection or the cell-selection event.
 * Handlers may set a Response, which HandleTransition turns into a FieldResult on Result or into a
 * camera move. Camera moves come back through ModelPositionChanged, which moves the terrain and
 * the updater. DisposeAsync tears down the subscriptions, the position manager, the terrain and,
 * optionally, the updater.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Collections;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using FieldObjectSelection = Belsavio.Models.FieldObjectSelection;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;
using GeneratedCommon.ApplicationModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field {
    public class FieldLayoutModel: IAsyncDisposable {
        /// <summary>
        /// Handlers of the cell and detail events may write a Response into the options object,
        /// which is read only after InvokeAsync has completed.
        /// </summary>
        private AsyncHandlerList<FieldObjectSelection.CellSelected> _CellSelected = new AsyncHandlerList<FieldObjectSelection.CellSelected>();
        public IAsyncEvent<FieldObjectSelection.CellSelected> CellSelected => _CellSelected;
        private AsyncHandlerList<FieldObjectSelection.FieldDetailSelected> _FieldDetailSelected = new AsyncHandlerList<FieldObjectSelection.FieldDetailSelected>();
        public IAsyncEvent<FieldObjectSelection.FieldDetailSelected> FieldDetailSelected => _FieldDetailSelected;
        private AsyncHandlerList<FieldObjectSelection.MarchSelected> _MarchSelected = new AsyncHandlerList<FieldObjectSelection.MarchSelected>();
        public IAsyncEvent<FieldObjectSelection.MarchSelected> MarchSelected => _MarchSelected;

        public FieldObjectUpdater Updater { get; }
        public TerrainViewModel Terrain { get; }
        public ConvertMatrix ConvertMatrix => Dimension.Matrix;
        public FieldDimension Dimension => Terrain.Dimension;
        public FieldPositionManager Position { get; }
        public INotifyItemChangedInventory<FieldDetailObject> Details { get; }

        private readonly GameModel _gameModel;
        private FieldBossRecommendater _bossRecommendater;
        public OptionModel OptionModel => _gameModel.Option;

        /// <summary>
        /// Holds the position of the detail whose selection handlers are running, and only while
        /// they run, so that an update to that same object can cancel the dialog's position token.
        /// </summary>
        private PositionIndex? _focusedDetailPosition = null;
        private Subject<FieldResult> _result = new Subject<FieldResult>();

        /// <summary>
        /// When false, DisposeAsync skips the updater and returns a completed task.
        /// </summary>
        internal bool IsUpdaterDisposable = true;
        private readonly CompositeDisposable _disposables = new CompositeDisposable();



        public FieldLayoutModel(TerrainViewModel vm, PositionVector modelPosition, FieldObjectUpdater updater, GameModel gameModel, FieldLayoutDisplayOptionsAfterTransition options = null) {
            Updater = updater;
            Details = updater.Details;
            Terrain = vm;
            _gameModel = gameModel;
            Position = new FieldPositionManager(vm.Dimension, vm.Terrain.Range, modelPosition);
            // Each model cell change redraws the terrain at the new index and moves the updater
            // with the mode carried in the event, so forced modes reach the updater too.
            _disposables.Add(Position.ModelPositionChanged.Subscribe(arg => {
                Terrain.UpdateTerrain(arg.Position, false);

                // HACK: いまここでやらないと画面が崩れる時がある。
                Updater.UpdatePosition(Position.ViewPosition, arg.UpdateMode);
            }));

            // The position manager raises nothing while it is being built, so the first terrain
            // and updater sync is done here, in Difference mode.
            Terrain.UpdateTerrain(Position.ModelPosition.ToIndex(), false);
            Updater.UpdatePosition(Position.ViewPosition, FieldObjectUpdater.UpdateMode.Difference);

            {
                // One token source, cancelled on dispose, is shared by every cell click so pending
                // clicks stop at teardown; click tasks are not awaited and run through
                // FireAndForget.
                var cts = new CancellationTokenSource();
                _disposables.Add(Disposable.Create(() => cts.Cancel()));
                foreach (var cell in Terrain.Cells) {
                    _disposables.Add(cell.Foreground.Clicked.Subscribe(_ => OnCellClickAsync(cell, cts.Token).FireAndForget()));
                }
            }
            // If the object whose dialog is open changes, the position-changed token given to its
            // handlers is cancelled; IsAutoCancelable returns true for every discriminator.
            _disposables.Add(Updater.Details.ItemUpdated().Subscribe(o => {
                if (IsFocused(o) && IsAutoCancelable(o)) {
                    Position.EnterPositionChanging();
                }
            }));

            _bossRecommendater = new FieldBossRecommendater(vm, updater, _gameModel.Alliance, _gameModel.Field);
            _disposables.Add(_bossRecommendater);
        }
        private static bool IsAutoCancelable(FieldDetailObject o) => o.Detail.Discriminator switch {
            _ => true,
        };
        /// <summary>
        /// Returns false when no detail is focused; otherwise it compares only the position index.
        /// </summary>
        private bool IsFocused(FieldDetailObject o) => _focusedDetailPosition is { } p && p.Index == o.Detail.Position.Index;


        /// <summary>
        /// Refreshes the updater at the current view position in Whole mode, without moving the
        /// camera or the terrain.
        /// </summary>
        public void Reload() => Updater.UpdatePosition(Position.ViewPosition, FieldObjectUpdater.UpdateMode.Whole);

        /// <summary>マップ上のx,yマスをクリックします。</summary>
        public Task SelectCellAsync(PositionIndex position, CancellationToken ct) => OnCellClickAsync(Terrain.GetCellByPosition(position), ct);
        /// <summary>セルをクリックしたときにセルidを取得出来るようになったので、クリックするだけにしました</summary>
        private async Task OnCellClickAsync(CellContentModel cell, CancellationToken ct) {
            // The click is ignored unless the cell's model position lies inside the terrain range
            // and its code is valid. The terrain update is awaited first so the lookup sees
            // details for the current view, and a detail that is missing or flagged as removed on
            // the server falls back to a terrain click.
            var b = cell.BackGround;
            if (b.ModelPosition.IsValid(Terrain.Terrain.Range) && b.Code.IsValid) {
                await Terrain.AwaitUpdateCompletionAsync(ct);
                var detail = Details.GetItem(b.ModelPosition.Value.ToIdentity())?.Detail;
                if (detail is object && detail.IsRemovedOnServer == false) {
                    await OnObjectClick(detail);
                } else {
                    await OnTerrainClicked(cell);
                }
            }
        }
        private async Task OnTerrainClicked(CellContentModel cell) {
            var params_ = cell.BackGround;
            var master = Terrain.GetCellMaster(params_.Code);
            // Each call takes a new cancellation bundle, which cancels the tokens given to any
            // earlier selection.
            var options = new FieldObjectSelection.CellSelected(params_.ModelPosition, params_.Code, master, Terrain.World, Position.GetCancellationToken());
            await _CellSelected.InvokeAsync(this, options);
            if (options.Response is { } response) {
                HandleTransition(null, response);
            }
        }
        private async Task OnObjectClick(FieldDetail detail) {
            // A detail that implements IFieldDetailActualPositioner is looked up again at its
            // actual position, and if nothing is there the click is dropped.
            var itemHolder = GetActualFieldDetail(detail);
            detail = itemHolder.Item; // 行軍や作戦の現在位置
            if (detail is null) {
                return;
            }
            // Focus is cleared in finally, so a handler that throws or is cancelled can't leave
            // the ItemUpdated subscription cancelling later dialogs.
            _focusedDetailPosition = detail.Position;
            var options = new FieldObjectSelection.FieldDetailSelected(itemHolder, Terrain.World, Position.GetCancellationToken());
            try {
                await _FieldDetailSelected.InvokeAsync(this, options);

            } finally {
                _focusedDetailPosition = null;
            }
            // The response is handled after focus is cleared, and with the resolved detail rather
            // than the clicked one.
            if (options.Response is { } response) {
                HandleTransition(detail, response);
            }
        }
        private void HandleTransition(FieldDetail? detail, FieldObjectSelection.FieldTransition? r) {
            // Callers pass only non-null responses. Scout raises nothing, while world and
            // colosseum teleports raise fixed results. Every other transition is wrapped with its
            // detail (null for cell clicks) and the world's IsWatching flag.
            switch (r!.Value) {
                case FieldObjectSelection.FieldTransition.Scout:
                break;
                case FieldObjectSelection.FieldTransition.RandomTeleport:
                // Moves the camera to the city position with the RandomTeleportation update mode, which forces a
                // refresh even if the cell is unchanged.
                var v = Terrain.FieldModel.CityPosition;
                Position.Update(new PositionIndex(v.X, v.Y), FieldObjectUpdater.UpdateMode.RandomTeleportation);
                break;
                case FieldObjectSelection.FieldTransition.WorldTeleported:
                _result.OnNext(FieldResult.Reload);
                break;
                case FieldObjectSelection.FieldTransition.BeganColosseumTeleport:
                _result.OnNext(FieldResult.ColosseumTeleport);
                break;
                default:
                var result = new FieldResult(r.Value, detail, Terrain.World.IsWatching);
                _result.OnNext(result);
                break;
            }
        }
        private InventoryItemHolder<FieldDetail> GetActualFieldDetail(FieldDetail detail) {
            var actualPositioner = detail as IFieldDetailActualPositioner;
            // Example: a detail at index 5 whose ActualPosition is 12 is looked up at 12, and one
            // without the interface at 5. Select maps the holder's item to its Detail, giving null
            // for an empty slot.
            var actualHolder = Details.GetItemHolder(new int?(actualPositioner is null ? detail.Position.Value : actualPositioner.ActualPosition.Value));
            return actualHolder.Select(i => i?.Detail);
        }
        public IObservable<FieldResult> Result => _result;

        public void SelectJob(JobMarch job) => SelectJob(job.Id);
        /// <summary>
        /// No Response is read back here; the event runs fire-and-forget.
        /// </summary>
        public void SelectJob(int jobId) {
            var options = new FieldObjectSelection.MarchSelected(jobId, Terrain.World, Position.GetCancellationToken());
            _MarchSelected.InvokeAsync(this, options).FireAndForget();
        }



        /// <summary>
        /// _disposables goes first, which cancels the click token and drops the position
        /// subscription before the position manager and terrain it uses are disposed.
        /// </summary>
        public Task DisposeAsync() {
            _disposables.Dispose();
            Position.Dispose();
            Terrain.Dispose();
            return IsUpdaterDisposable ? Updater.DisposeAsync() : Task.CompletedTask;
        }

        /// <summary>
        /// Exceptions from either step are reported to the application instead of being thrown; if
        /// the updater throws, Terrain.Update is skipped for that call.
        /// </summary>
        public void UpdateLayout(DateTimeOffset now, int fps) {
            try {
                Updater.UpdateLayout(now);
                Terrain.Update(fps);
            } catch (Exception ex) {
                Application.Current.ReportUnhandledException(ex);
            }
        }

        public Task<FieldBossRecommendater.RecommendedFieldBoss?> SearchRecommendedFieldBossAsync(CancellationToken ct) => _bossRecommendater.SearchRecommendedFieldBossAsync(ct);

        /// <summary>The terrain's cells.</summary>
        public System.Collections.Generic.IEnumerable<CellContentModel> Cells => Terrain.Cells;

        /// <summary>Each terrain update, as whether it came from scaling.</summary>
        public IObservable<bool> Updated => Terrain.Updated.Select(x => x.ByScaling);
    }
}
