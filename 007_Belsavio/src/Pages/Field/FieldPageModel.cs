/*
 * Keeps a wrap-around grid of reusable cell models in step with a scrolling quarter-view camera
 * over a byte terrain, and routes field object changes and march arrivals to whichever cell
 * currently shows the affected position. TerrainViewModel owns the grid: UpdateTerrain maps each
 * visible quarter-view coordinate onto a cell through modular indexing, repositions it and
 * publishes the visited cell indices on Updated. Inventory changes can arrive on any thread, so
 * they are queued under a lock and applied later by Update(fps) within a per-frame time budget.
 * Each cell splits into a background holding the terrain code and a foreground holding the object
 * detail, which reports how the detail changed as an UpdateCellType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using GraphTool;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using Belsavio.Models.FieldObjectSelection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{

    public class FieldResult
    {
        public FieldTransition NextState { get; }

        public FieldDetail Detail { get; }

        /// <summary>
        /// Read from Detail, so on City, Reload or ColosseumTeleport, whose Detail is null, this
        /// throws NullReferenceException.
        /// </summary>
        public UserRelationship Relationship => Detail.Relationship;

        public bool IsWatching { get; }

        internal FieldResult(FieldTransition nextState, FieldDetail detail = null, bool isWatching = false)
        {
            NextState = nextState;
            Detail = detail;
            IsWatching = isWatching;
        }

        public static FieldResult March(FieldDetail detail, UserRelationship relationship, bool isWatching) => new FieldResult(FieldTransition.March, detail, isWatching);
        public static FieldResult Reinforcement(FieldDetail detail) => new FieldResult(FieldTransition.Reinforcement, detail);
        public static FieldResult CrystalCastle(FieldDetailCrystalCastle detail) => new FieldResult(FieldTransition.CrystalCastle, detail);
        /// <summary>
        /// These three results carry no detail and are single shared instances rather than a new
        /// object per call.
        /// </summary>
        public static readonly FieldResult City = new FieldResult(FieldTransition.City);
        public static readonly FieldResult Reload = new FieldResult(FieldTransition.Reload);
        public static readonly FieldResult ColosseumTeleport = new FieldResult(FieldTransition.ColosseumTeleport);
    }

    /// <summary>
    /// Converts between model grid coordinates and quarter-view coordinates, where quarter-view Y
    /// is the diagonal X+Y and quarter-view X is half of X-Y rounded down.
    /// </summary>
    class QuarterView
    {
        /// <summary>
        /// C# integer division truncates toward zero, so adding Offset keeps the dividend positive
        /// and the division rounds down for values above about -65536; half of it is subtracted
        /// afterwards. Example: Convert(0,1) gives (65535/2)-32768 = -1, not 0.
        /// </summary>
        const int Offset = 0x1_0000;

        /// <summary>
        /// Inverse of Convert. Example: quarter (-1,1) gives x = (65536-2+1+1)/2-32768 = 0 and y =
        /// (65536+1+2)/2-32768 = 1, which is model (0,1) again; quarter (1,2) gives model (2,0).
        /// </summary>
        public static PositionIndex ConvertBack(PositionIndex qvi)
        {
            var x = (Offset + 2 * qvi.X + 1 + qvi.Y) / 2 - Offset / 2;
            var y = (Offset + qvi.Y - 2 * qvi.X) / 2 - Offset / 2;
            return new PositionIndex(x, y);
        }

        public static PositionIndex Convert(PositionIndex ci)
        {
            var x = (Offset + ci.X - ci.Y) / 2 - Offset / 2;
            var y = ci.X + ci.Y;
            return new PositionIndex(x, y);
        }
    }

    public class CellBackground
    {
        public TerrainViewModel Parent { get; }

        public Vector ViewPosition { get; private set; } = Vector.Invalid;


        public PositionIndex ModelPosition { get; private set; } = PositionIndex.Invalid;

        public CellBackground(TerrainViewModel parent)
        {
            Parent = parent;
        }

        public TerrainCode Code { get; private set; }

        public PositionIndex QuarterPosition => QuarterView.Convert(ModelPosition);

        public int QuarterPreviousY { get; private set; }

        /// <summary>
        /// Returns true only when the position differs. QuarterPreviousY is captured before the
        /// comparison, so it still holds the old quarter-view row when the position moves and
        /// equals the current row when it does not.
        /// </summary>
        internal bool SetPosition(PositionIndex modelPosition)
        {
            QuarterPreviousY = QuarterPosition.Y;
            if (ModelPosition == modelPosition) return false;

            ModelPosition = modelPosition;
            // View position and terrain code are only recomputed on an actual move; an
            // out-of-range position reads terrain byte 255.
            ViewPosition = Parent.Dimension.Matrix.Convert(modelPosition);
            Code = TerrainCode.Decode(Parent.Terrain[modelPosition.X, modelPosition.Y]);
            return true;
        }
    }

    public class CellContentModel
    {
        public PositionIndex ModelPosition => BackGround.ModelPosition;

        public CellForeground Foreground { get; }
        public CellBackground BackGround { get; }
        public CellContentModel(TerrainViewModel parent, INotifyItemChangedInventory<FieldDetailObject> details)
        {
            Foreground = new CellForeground(details);
            BackGround = new CellBackground(parent);
        }

        public FieldDetail Detail => Foreground.Detail;

        public bool IsEnabled { get; internal set; }

        /// <summary>
        /// Both halves are evaluated before combining so the foreground is refreshed even when the
        /// background reports a change; a short-circuiting || here would skip it.
        /// </summary>
        internal bool SetPosition(PositionIndex modelPosition, bool byMove = false)
        {
            var backgroundChanged = BackGround.SetPosition(modelPosition);
            var foregroundChanged = Foreground.SetPosition(modelPosition, BackGround.Parent.Terrain, byMove);
            return backgroundChanged || foregroundChanged;
        }
    }

    /// <summary>
    /// Holds the object shown in one cell and emits an UpdateCellType on Changed every time the
    /// detail is reassigned.
    /// </summary>
    public class CellForeground
    {
        private FieldDetail _detail;
        private FieldDetail _prevDetail;
        private readonly INotifyItemChangedInventory<FieldDetailObject> _details;
        private PositionIndex _modelPosition;

        public IObservable<UpdateCellType> Changed => _changed;

        private Subject<UpdateCellType> _changed = new Subject<UpdateCellType>();

        public FieldDetail Detail
        {
            get => _detail;
            // Every assignment shifts the old value into _prevDetail, so GetUpdateCellType always
            // compares against the detail from the immediately preceding update, even if that one
            // was null.
            private set
            {
                _prevDetail = _detail;
                _detail = value;
            }
        }

        private Subject<MarchArrivalResultAttackFieldBoss> _bossDamaged = new Subject<MarchArrivalResultAttackFieldBoss>();
        public IObservable<MarchArrivalResultAttackFieldBoss> BossDamaged => _bossDamaged;

        internal CellForeground(INotifyItemChangedInventory<FieldDetailObject> details)
        {
            _details = details;
        }

        private Subject<Null> _Clicked = new Subject<Null>();
        public void OnClick() => _Clicked.OnNext(null);

        public IObservable<Null> Clicked => _Clicked;

        /// <summary>
        /// The server-driven cases are checked in order and the first match wins; without a server
        /// flag only the generic rule at the end applies.
        /// </summary>
        public UpdateCellType GetUpdateCellType(bool isUpdatedOnServer)
        {
            if (isUpdatedOnServer)
            {
                if (_prevDetail?.Discriminator == FieldDetailType.FieldBoss && Detail?.Discriminator != FieldDetailType.FieldBoss)
                {
                    // フィールドボスの出現が終わったら
                    return _prevDetail.RemainderTime <= TimeSpan.FromSeconds(5) ? UpdateCellType.FieldBossSummoning : UpdateCellType.FieldBossLeave;
                }

                // A boss replaced by another boss in the same cell returns a special type only
                // when the ids differ and the new boss is awakening or both are time-attack
                // targets; otherwise it falls through to the generic rule.
                if (_prevDetail?.Discriminator == FieldDetailType.FieldBoss && Detail?.Discriminator == FieldDetailType.FieldBoss)
                {
                    var prev = (FieldDetailFieldBoss)_prevDetail;
                    var fieldBoss0 = prev.FieldBoss;
                    var cur = (FieldDetailFieldBoss)Detail;
                    var fieldBoss1 = cur.FieldBoss;
                    if (fieldBoss0.Id != fieldBoss1.Id)
                    {
                        if (fieldBoss1.FieldBossMaster.IsAwakening ?? false) return UpdateCellType.FieldBossAwakening;
                        if (prev.IsTimeAttackTarget && cur.IsTimeAttackTarget) return UpdateCellType.FieldBossReplacingTimeAttackTarget;
                    }
                }

                if (_prevDetail == null && Detail?.Discriminator == FieldDetailType.FieldBoss)
                {
                    var fieldBoss1 = (FieldDetailFieldBoss)Detail;
                    if (fieldBoss1.IsSummoned) return UpdateCellType.FieldBossSummoning;
                    if (fieldBoss1.IsTimeAttackTarget) return UpdateCellType.FieldBossAppearingTimeAttackTarget;
                }
                

                if (Detail?.Discriminator == FieldDetailType.CrystalCastle && _prevDetail?.Discriminator != FieldDetailType.CrystalCastle)
                {
                    return UpdateCellType.TeleportIn;
                }

                if (Detail == null && _prevDetail?.Discriminator == FieldDetailType.CrystalCastle)
                {
                    return UpdateCellType.TeleportOut;
                }
            }
            // Generic rule: null now gives Remove, null before gives Add, same position and same
            // kind gives Update, and anything else is treated as a fresh Add.
            return Detail == null ? UpdateCellType.Remove : _prevDetail == null ? UpdateCellType.Add : Detail.Position == (_prevDetail.Position) && Detail.Discriminator == _prevDetail.Discriminator ? UpdateCellType.Update : UpdateCellType.Add;
        }

        /// <summary>
        /// isRemoved forces the stored detail to null even when a detail is passed in. byMove marks
        /// a camera scroll, which ignores server flags so scrolling does not replay appearance
        /// animations.
        /// </summary>
        internal void UpdateDetail(FieldDetail detail, bool isRemoved, bool byMove = false)
        {
            // The server flags are read before ClearOnServerFlag runs below, so they affect only
            // the first notification for this detail; later local refreshes see plain Add or
            // Update.
            var isUpdatedOnServer = detail != null && !byMove && (detail.IsAddedOnServer || detail.IsRemovedOnServer || detail.IsUpdatedOnServer);

            Detail = isRemoved ? null : detail;
            _changed.OnNext(GetUpdateCellType(isUpdatedOnServer));
            detail?.ClearOnServerFlag();
        }

        

        /// <summary>
        /// When scrolling (byMove) an unchanged position is skipped and returns false; without
        /// byMove the cell always re-reads its detail and returns true.
        /// </summary>
        internal bool SetPosition(PositionIndex modelPosition, Terrain terrain, bool byMove = false)
        {
            if (byMove && _modelPosition == modelPosition) return false;

            _modelPosition = modelPosition;

            var isValid = modelPosition.IsValid(terrain.Range);
            // Positions outside the terrain range produce a null detail and count as removed;
            // valid positions look the object up in the inventory by the position index turned
            // into an identity.
            var detail = isValid == false ? null : _details.GetItem(modelPosition.Index.ToIdentity())?.Detail;

            UpdateDetail(detail, isValid == false, byMove);
            return true;
        }
        /// <summary>
        /// Emits Update without touching Detail or _prevDetail, so listeners redraw the current
        /// object as it is.
        /// </summary>
        internal void ForceUpdate() => _changed.OnNext(UpdateCellType.Update);


        /// <summary>
        /// Only boss-attack arrivals that dealt damage are forwarded on BossDamaged; every other
        /// arrival type is ignored here.
        /// </summary>
        public void OnJobArrived(JobMarch job)
        {
            var result = job.ArrivalResult;
            switch (result.Discriminator)
            {
                case MarchArrivalResultType.AttackFieldBoss:
                    {
                        var r = (MarchArrivalResultAttackFieldBoss)result;
                        if (r.HasAnyDamages()) _bossDamaged.OnNext(r);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Row-major terrain bytes of Range.Width by Range.Height; being a struct holding an array,
    /// copies share the same bytes.
    /// </summary>
    public struct Terrain
    {
        private readonly byte[] _data;

        public IntRange Range { get; }

        internal Terrain(byte[] data, IntRange range)
        {
            // The constructor rejects data whose length is not exactly Width × Height.
            if (data.Length != range.Width * range.Height) throw new ArgumentException($"{nameof(data)} と {nameof(range)} のサイズが合っていない。{data.Length} ≠ {range.Width} × {range.Height}");
            _data = data;
            Range = range;
        }

        public int Width => Range.Width;
        public int Height => Range.Height;

        public byte this[int x, int y]
        {
            get
            {
                // Out-of-range reads return 255 instead of throwing, and out-of-range writes below
                // are silently ignored.
                if (x < 0 || x >= Width || y < 0 || y >= Height) return 255;
                return _data[y * Width + x];
            }
            set
            {
                if (x < 0 || x >= Width || y < 0 || y >= Height) return;
                _data[y * Width + x] = value;
            }
        }
    }

    public class TerrainViewModel : IDisposable
    {
        /// <summary>
        /// Indexed [row, column], sized to the largest dimension; only the first Rows × Columns
        /// entries are used by the current layout.
        /// </summary>
        private readonly CellContentModel[,] _cells;
        private int Rows;
        private int Columns;
        private PositionIndex? _previousCameraModelPosition;
        /// <summary>
        /// Holds the (row, column) pairs visited by the last UpdateTerrain, stored with the row in
        /// X and the column in Y, which is why it is read back as _cells[index.X, index.Y].
        /// </summary>
        private PositionIndex[] _cellIndicesBuffer;

        public Terrain Terrain { get; }
        internal FieldModel FieldModel { get; }
        public World World { get; }
        public FieldDimension Dimension { get; }

        public INotifyItemChangedItem<Position> CityPosition => FieldModel.UserRepository.CityPosition;

        Queue<IInventoryItemChangedArg<FieldDetailObject>> _changeQueue = new Queue<IInventoryItemChangedArg<FieldDetailObject>>();
        Subject<Null> _updatedFieldDetailObjects = new Subject<Null>();

        CompositeDisposable _subscription = new CompositeDisposable();

        /// <summary>
        /// Cells are created once at the maximum size and then reused. SetDimension here only
        /// allocates the index buffer, because no camera position exists yet.
        /// </summary>
        public TerrainViewModel(Terrain terrain, FieldDimension dimension, World world, FieldModel model, INotifyItemChangedInventory<FieldDetailObject> details, IObservable<JobMarch> jobArrived)
        {
            Terrain = terrain;
            Dimension = dimension;
            World = world;
            FieldModel = model;
            // Half the largest screen size, kept as the visible radius.
            MarginedVisibleRadius = 0.5f * dimension.MaxScreenSize;

            var maxDimension = dimension.MaxDimension;
            _cells = CreateCells(maxDimension.Columns, maxDimension.Rows, details);

            SetDimension(dimension.MaxDimension);

            // Detail changes are only queued here and applied later by Update(fps); war state
            // changes immediately redraw crystal castle cells.
            _subscription.Add(details.Changed.Subscribe(x => OnDetailChanged(x)));
            _subscription.Add(model.NoWarChanged.Subscribe(x => ForceUpdateCell(FieldDetailType.CrystalCastle)));
            _subscription.Add(model.WarEvents.Changed.Subscribe(x => ForceUpdateCell(FieldDetailType.CrystalCastle)));
            _subscription.Add(jobArrived.Subscribe(x => OnJobArrived(x)));
        }

        /// <summary>
        /// Walks the cells listed in the index buffer and forces a redraw of those whose current
        /// detail is of the given kind.
        /// </summary>
        private void ForceUpdateCell(FieldDetailType type)
        {
            if (_cellIndicesBuffer == null) return;

            foreach (var index in _cellIndicesBuffer)
            {
                var cell = _cells[index.X, index.Y];
                if (cell.Detail?.Discriminator != type) continue;
                cell.Foreground.ForceUpdate();
            }
        }


        /// <summary>
        /// Completes at once when nothing is queued, otherwise when Update(fps) next drains the
        /// queue and signals _updatedFieldDetailObjects.
        /// </summary>
        internal Task AwaitUpdateCompletionAsync(System.Threading.CancellationToken ct) => _changeQueue.Count == 0 ? Task.CompletedTask : _updatedFieldDetailObjects.ToFirstTask(ct);
        private void OnDetailChanged(IInventoryItemChangedArg<FieldDetailObject> arg)
        {
            lock (_changeQueue)
            {
                _changeQueue.Enqueue(arg);
            }
        }

        /// <summary>
        /// Spends at most 1/fps/1.5 seconds per call applying queued changes, e.g. about 11 ms at
        /// 60 fps. The completion signal fires only when the queue becomes empty; if the budget
        /// runs out first, the rest waits for the next call.
        /// </summary>
        internal void Update(int fps)
        {
            var limit = (DateTime.Now + TimeSpan.FromSeconds(1d / fps / 1.5)).Ticks; 

            while (limit > DateTime.Now.Ticks)
            {
                IInventoryItemChangedArg<FieldDetailObject> arg;
                // The lock covers only the dequeue, so applying a change runs outside it and the
                // producer thread is never blocked by cell updates.
                lock (_changeQueue)
                {
                    if (_changeQueue.Count == 0)
                    {
                        _updatedFieldDetailObjects.OnNext(null);
                        return;
                    }
                    arg = _changeQueue.Dequeue();
                }
                Update(arg);
            }
        }

        private void Update(IInventoryItemChangedArg<FieldDetailObject> arg)
        {
            switch (arg.Action)
            {
                case InventoryItemChangedAction.Add:
                case InventoryItemChangedAction.Replace:
                default:
                    UpdateDetail(arg.Item.Detail);
                    break;
                // A removal without an item is resolved from its id, which holds the position
                // index as an integer.
                case InventoryItemChangedAction.Remove:
                    if (arg.Item != null) UpdateDetail(arg.Item.Detail, isRemoved: true);
                    else RemoveDetail(arg.Id);
                    break;
                case InventoryItemChangedAction.Reset:
                    // Reset first clears every old object and then adds every current one, so an
                    // object present in both ends up shown.
                    if (arg.OldItems != null) foreach (var d in arg.OldItems) UpdateDetail(d.Detail, isRemoved: true);
                    if (arg.AllItems != null) foreach (var d in arg.AllItems) UpdateDetail(d.Detail);
                    break;
            }
        }
        /// <summary>
        /// Because cells wrap, the cell found for a position may currently show a different
        /// position; the change is then dropped, and the detail is read from the inventory when
        /// that position scrolls into view.
        /// </summary>
        private void UpdateDetail(FieldDetail detail, bool isRemoved = false)
        {
            var cell = GetCellByPosition(detail.Position);
            if (cell.BackGround.ModelPosition == detail.Position) cell.Foreground.UpdateDetail(detail, isRemoved);
        }

        private void RemoveDetail(Identity id)
        {
            var modelPosition = new PositionIndex(id.AsInt());
            var cell = GetCellByPosition(modelPosition);
            if (cell.BackGround.ModelPosition == modelPosition) cell.Foreground.UpdateDetail(null, isRemoved: true);
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }

        /// <summary>
        /// Old sizes are kept so that, when the grid shrinks, the cells now outside it can be
        /// cleared before the terrain is laid out again.
        /// </summary>
        private void SetDimension(FieldDimension.Size dim)
        {
            var rows = Rows;
            var columns = Columns;
            Rows = dim.Rows;
            Columns = dim.Columns;

            var count = Rows * Columns;
            if (_cellIndicesBuffer == null || _cellIndicesBuffer.Length != count) _cellIndicesBuffer = new PositionIndex[count];

            if (!_previousCameraModelPosition.HasValue) return;

            // The first call clears rows between the new and old row count within the new columns,
            // the second clears columns between the new and old column count across all old rows;
            // together they cover the area that left the grid. When the grid grows both loops are
            // empty.
            Disable(0, Columns, Rows, rows);
            Disable(Columns, columns, 0, rows);
            UpdateTerrain(_previousCameraModelPosition.Value, byScaling: true);
        }

        /// <summary>
        /// Disabled cells get an invalid foreground position, which clears their detail and emits
        /// Remove; their background keeps its last position.
        /// </summary>
        private void Disable(int minX, int maxX, int minY, int maxY)
        {
            for (int y = minY; y < maxY; y++)
            {
                for (int x = minX; x < maxX; x++)
                {
                    var cell = _cells[y, x];
                    cell.IsEnabled = false;
                    cell.Foreground.SetPosition(PositionIndex.Invalid, Terrain);
                }
            }
        }

        private CellContentModel[,] CreateCells(int maxColumns, int maxRows, INotifyItemChangedInventory< FieldDetailObject> details) 
        {
            var r = new CellContentModel[maxRows, maxColumns];
            for (int x = 0; x < maxColumns; x++)
            {
                for (int y = 0; y < maxRows; y++)
                {
                    r[y, x] = new CellContentModel(this, details);
                }
            }
            return r;
        }
        public int CellCount => _cells.Length;

        public IEnumerable<CellContentModel> Cells => _cells.Cast<CellContentModel>();

        /// <summary>
        /// Builds a result with the same [row, column] shape as the cell grid.
        /// </summary>
        public T[,] MapCells<T>(Func<CellContentModel, T> mapper)
        {
            var r = new T[_cells.GetLength(0), _cells.GetLength(1)];
            for (int x = 0; x < _cells.GetLength(1); x++)
            {
                for (int y = 0; y < _cells.GetLength(0); y++)
                {
                    r[y, x] = mapper(_cells[y, x]);
                }
            }
            return r;
        }

        /// <summary>
        /// Replays the latest layout to late subscribers. CellIndices is the shared buffer, which
        /// later UpdateTerrain calls overwrite in place.
        /// </summary>
        private ReplaySubject<UpdateEventArgs> _updated = new ReplaySubject<UpdateEventArgs>(1);
        public IObservable<UpdateEventArgs> Updated => _updated;

        internal Vector MarginedVisibleRadius { get; }

        public struct UpdateEventArgs
        {
            public bool ByScaling { get; }
            public PositionIndex[] CellIndices { get; }

            internal UpdateEventArgs(bool byScaling, PositionIndex[] cellIndices)
            {
                ByScaling = byScaling;
                CellIndices = cellIndices;
            }
        }

        public FieldDetailDialogModel GetDetailDialogModel(PositionIndex position, InventoryItemHolder<FieldDetail> detailHolder)
        {
            var c = TerrainCode.Decode(Terrain[position.X, position.Y]);
            var m = GetCellMaster(c);
            return new FieldDetailDialogModel(m, position, FieldModel, detailHolder, World);
        }
        public FieldCellDialogModel GetCellDialogModel(PositionIndex position) 
        {
            var c = TerrainCode.Decode(Terrain[position.X, position.Y]);
            var m = GetCellMaster(c);
            return new FieldCellDialogModel(m, position, FieldModel, World);
        }

        /// <summary>
        /// The direction part of the code is stripped before the lookup, so directed variants of a
        /// terrain share one cell master.
        /// </summary>
        public CellMaster GetCellMaster(TerrainCode code)
        {
            code = code.GetUndirected();
            return FieldModel.GetCellMaster(code.Code);
        }

        /// <summary>
        /// Lays out Rows × Columns quarter-view positions centred on the camera. Example: Rows 10,
        /// Columns 8, camera quarter (3,20) covers y 15..24 and x -1..6, and quarter (-1,15) lands
        /// in cell [5,7].
        /// </summary>
        internal void UpdateTerrain(PositionIndex cameraModelPosition, bool byScaling = false)
        {
            // A repeat camera position is skipped unless rescaling, which must relay every cell.
            if (byScaling == false && _previousCameraModelPosition == cameraModelPosition) return;
            _previousCameraModelPosition = cameraModelPosition;

            var qci = QuarterView.Convert(cameraModelPosition);
            var range = GetRangeRectangle(qci, Rows, Columns);

            var body = false;
            var loopCount = 0;
            for (int y = range.MinY; y < range.MaxY; y++)
            {
                for (int x = range.MinX; x < range.MaxX; x++)
                {
                    var q = new PositionIndex(x, y);

                    var cy = Mod(q.Y, Rows);
                    var cx = Mod(q.X, Columns);
                    // loopCount fills exactly Rows × Columns entries, matching the buffer length
                    // set by SetDimension.
                    _cellIndicesBuffer[loopCount++] = new PositionIndex(cy, cx);

                    var cell = _cells[cy, cx];
                    var modelPosition = QuarterView.ConvertBack(q);
                    cell.IsEnabled = true;
                    // Scrolling passes byMove so unmoved cells are skipped; rescaling passes false
                    // so every cell re-reads its detail. Updated is published only if at least one
                    // cell changed.
                    body |= cell.SetPosition(modelPosition, byMove: byScaling == false);
                }
            }
            if (body) _updated.OnNext(new UpdateEventArgs(byScaling, _cellIndicesBuffer));
        }

        /// <summary>
        /// The rectangle is half-open: Max values are exclusive. Odd sizes put the extra row or
        /// column after the centre.
        /// </summary>
        private Rectangle GetRangeRectangle(PositionIndex qci, int rows, int columns)
        {
            var minY = qci.Y - rows / 2;
            var maxY = minY + rows;
            var minX = qci.X - columns / 2;
            var maxX = minX + columns;

            return new Rectangle(minX, minY, maxX, maxY);
        }

        internal CellContentModel GetCellByPosition(PositionIndex positionIndex)
        {
            var q = QuarterView.Convert(positionIndex);
            return GetCellByQuarterViewPosition(q);
        }

        private CellContentModel GetCellByQuarterViewPosition(PositionIndex q) => _cells[Mod(q.Y, Rows), Mod(q.X, Columns)];

        public CellContentModel GetActualCell(IFieldDetailActualPositioner positioner) 
        {
            var cell = GetCellByPosition(positioner.ActualPosition);
            return cell;
        }


        /// <summary>
        /// Remainder that is never negative, e.g. Mod(-1, 8) = 7, so negative quarter-view
        /// coordinates wrap into the grid; a zero divisor throws DivideByZeroException.
        /// </summary>
        private static int Mod(int x, int a) 
        {
            var r = x % a;
            if (r < 0) r += a;
            return r;
        }

        /// <summary>
        /// The arrival is forwarded only if the wrapped cell currently shows the job's position;
        /// otherwise it is dropped.
        /// </summary>
        private void OnJobArrived(JobMarch job)
        {
            var position = job.GetPosition().ToIndex();
            var cell = GetCellByPosition(position);
            if (cell.ModelPosition != position) return;
            var foreground = cell.Foreground;
            foreground.OnJobArrived(job);
        }
    }
}
