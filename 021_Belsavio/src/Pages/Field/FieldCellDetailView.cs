/*
 * Drives everything shown in one field cell from its CellContentModel. UpdateCell first records
 * whether the cell holds an object. It then either applies the new detail to the sub-views at
 * once, or starts an effect whose callback applies it. _effectCts and EffectorTask track the one
 * effect that may be running. A newer update cancels that effect, except a plain Update, which
 * leaves it running. Each applied change ends with a BackgroundChanged signal, sent immediately or
 * from the effect callback.
 */
using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    class FieldCellDetailView : IDisposable
    {
        /// <summary>
        /// Sub-views are passed in, not created here. This class still clears them in SetEmptyCell
        /// and disposes the boss and name views in Dispose.
        /// </summary>
        private readonly FieldCellGradeView _grade;
        private readonly FieldCellNameView _name;
        private FieldCellJobView  _jobView;
        private readonly FieldCellBossView _fieldBossView;
        private FieldCellNpcEmpireView _npcEmpireView;
        private readonly FieldCellCrystalCastleView _fieldCrystalCastleView;
        private readonly FieldCellObstacleObjectView _fieldObstacleObjectView;
        private readonly FieldCellEffectView _effector;

        /// <summary>
        /// Non-null from the start of an effect until CancelPreviousEffectCts runs. Both are set
        /// together and cleared together, so a null _effectCts also means EffectorTask is null.
        /// </summary>
        private CancellationTokenSource _effectCts;

        /// <summary>
        /// Fires with null after the cell's displayed content changes. Subscribers get it either at
        /// the end of UpdateCell or from the callback of the effect that UpdateCell started.
        /// </summary>
        private Subject<Null> _backgroundChanged = new Subject<Null>();

        public FieldCellDetailView(
            FieldCellGradeView grade,
            FieldCellNameView name,
            FieldCellJobView jobView,
            FieldCellBossView fieldBossView,
            FieldCellNpcEmpireView npcEmpireView,
            FieldCellCrystalCastleView fieldCrystalCastleView,
            FieldCellObstacleObjectView fieldObstacleObjectView,
            FieldCellEffectView effector)
        {
            _grade = grade;
            _name = name;
            _jobView = jobView;
            _fieldBossView = fieldBossView;
            _npcEmpireView = npcEmpireView;
            _fieldCrystalCastleView = fieldCrystalCastleView;
            _fieldObstacleObjectView = fieldObstacleObjectView;
            _effector = effector;
        }

        public bool HasObject { get; private set; }

        /// <summary>
        /// Requests cancellation of the running effect's token and forgets both the token and the
        /// task. The task is not awaited, so the effect may still be finishing when this returns.
        /// </summary>
        private void CancelPreviousEffectCts()
        {
            if (_effectCts != null)
            {
                _effectCts.Cancel();
                _effectCts = null;
            }

            EffectorTask = null;
        }

        private Task EffectorTask { get; set; }

        /// <summary>
        /// 非表示時などエフェクトの終了を検知していない時のみ呼び出し可能な処理です。
        /// </summary>
        internal void SetEmptyCellIfEffectExists()
        {
            // Without a tracked effect the cell is left as it is. Otherwise the effect is
            // cancelled and the cell is cleared right away, instead of waiting for the effect
            // callback.
            if (_effectCts == null) return;
            CancelPreviousEffectCts();
            SetEmptyCell();
        }

        public IObservable<Null> BackgroundChanged { get { return _backgroundChanged; } }

        internal void Suspend(bool value)
        {
            _fieldBossView.Suspend(value);
        }

        /// <summary>
        /// Computes HasObject before any effect starts. FieldBossDead and FieldBossLeave force true
        /// whatever the detail; otherwise the detail type decides. Example: an Obstacle whose
        /// DisplayType is Object gives true, a FieldBoss part with IsObjectPart true gives false,
        /// and an Empire gives false.
        /// </summary>
        private void UpdateHasObject(FieldDetail detail, UpdateCellType updateCellType)
        {
            // セルタップ時にHasObjectを取得するため、ここでの伝達が必要。

            HasObject = updateCellType == UpdateCellType.FieldBossDead
                           || updateCellType == UpdateCellType.FieldBossLeave;

            // A null detail leaves HasObject false, unless a boss death or leave has already set
            // it.
            if (detail == null || HasObject)
            {
                return;
            }

            switch (detail.Discriminator)
            {
                case FieldDetailType.FieldBoss:
                case FieldDetailType.CrystalCastle:
                    HasObject = !detail.IsObjectPart;
                    break;

                case FieldDetailType.Empire:
                case FieldDetailType.Resource:
                case FieldDetailType.WarTrace:
                case FieldDetailType.DriftingFieldBossTrace:
                case FieldDetailType.NpcEmpire:
                    HasObject = false;
                    break;

                case FieldDetailType.Obstacle:
                    var fieldDetailObstacle = (FieldDetailObstacle) detail;
                    HasObject = fieldDetailObstacle.DisplayType == FieldObstacleDisplayType.Object;
                    break;

                default:
                    throw new ArgumentException("Unknown Discriminator : " + detail.Discriminator);
            }
        }

        /// <summary>
        /// Add and Update read detail.Discriminator, so they need a non-null Detail. The effect
        /// cases capture detail and cell in their callbacks and apply them only when the effect
        /// calls back.
        /// </summary>
        public void UpdateCell(CellContentModel cell, UpdateCellType updateCellType)
        {
            FieldDetail detail = cell.Detail;

            UpdateHasObject(detail, updateCellType);

            if (_effectCts != null)
            {
                // A plain Update that arrives during a live, uncancelled effect is ignored and
                // sends no BackgroundChanged signal. Any other type cancels and clears the tracked
                // effect first, and so does an Update after the effect has finished or been
                // cancelled.
                if (!_effectCts.IsCancellationRequested
                    && EffectorTask != null
                    && !EffectorTask.IsCompleted
                    && updateCellType == UpdateCellType.Update)
                {
                    return;
                }

                CancelPreviousEffectCts();
            }

            switch (updateCellType)
            {
                // The cell is emptied before the teleport-in plays, and the callback fills it with
                // the new detail.
                case UpdateCellType.TeleportIn: // Barrier to Neutral の時に発行される可能性アリ。
                    SetEmptyCell();
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _effector.TeleportInAsync(() =>
                    {
                        SetEmpireOrResourceOrObstacle(detail);
                        _backgroundChanged.OnNext(null);
                    }, _effectCts.Token);
                    break;
                // The current content stays visible during the teleport-out and is cleared only in
                // the callback.
                case UpdateCellType.TeleportOut:
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _effector.TeleportOutAsync(() =>
                    {
                        SetEmptyCell();
                        _backgroundChanged.OnNext(null);
                    }, _effectCts.Token);
                    break;
                case UpdateCellType.ForceTeleportOut: //橙色陣地のタマゴにカーソルを重ねたとき、状態がナワバリに切り替わったときなど
                    _effectCts = new CancellationTokenSource();
                    // The terrain sprite is marked visible for the duration of the effect. The
                    // callback's SetEmpireOrResourceOrObstacle sets it back to false unless detail
                    // is null.
                    IsVisibleTerrainSprite = true;
                    EffectorTask = _effector.ForceTeleportOutAsync(() =>
                    {
                        SetEmpireOrResourceOrObstacle(detail);
                        _backgroundChanged.OnNext(null);
                    }, _effectCts.Token);
                    break;
                case UpdateCellType.FieldBossDead:
                    _effectCts = new CancellationTokenSource();
                    // The content switch is chained with OnSuccess onto the boss kill task, and
                    // the chained task becomes EffectorTask.
                    EffectorTask = _fieldBossView.KillBossAsync(_effectCts.Token)
                        .OnSuccess(() =>
                        {
                            SetEmpireOrResourceOrObstacle(detail);
                            _backgroundChanged.OnNext(null);
                        });
                    break;
                case UpdateCellType.FieldBossLeave:
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _fieldBossView.TimeoutBossAsync(_effectCts.Token)
                        .OnSuccess(() =>
                        {
                            SetEmpireOrResourceOrObstacle(detail);
                            _backgroundChanged.OnNext(null);
                        });
                    break;
                case UpdateCellType.FieldBossAwakening:
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _fieldBossView.AwakeBossAsync(_effectCts.Token)
                        .OnSuccess(() =>
                        {
                            SetFieldBoss(detail, cell.BackGround);
                            _backgroundChanged.OnNext(null);
                        });
                    break;
                case UpdateCellType.FieldBossSummoning:
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _effector.SummonFieldBossAsync(() =>
                    {
                        // Summoning only hands the boss detail to the boss view; the other
                        // sub-views are not cleared.
                        _fieldBossView.Detail = (FieldDetailFieldBoss)detail;
                        _backgroundChanged.OnNext(null);
                    }, _effectCts.Token);
                    break;
                case UpdateCellType.FieldBossAppearingTimeAttackTarget:
                case UpdateCellType.FieldBossReplacingTimeAttackTarget:
                    _effectCts = new CancellationTokenSource();
                    EffectorTask = _effector.TimeAttackFieldBossAsync(() =>
                    {
                        _fieldBossView.Detail = (FieldDetailFieldBoss)detail;
                        _backgroundChanged.OnNext(null);
                    }, _effectCts.Token);
                    break;
                case UpdateCellType.Add:
                case UpdateCellType.Update: // 一度のコールバックで複数セルが変わった場合 || 同じ内容が通知された場合
                    // Picks the setter by type: FieldBoss goes to SetFieldBoss, CrystalCastle to
                    // SetCrystalCastle, and anything else to SetEmpireOrResourceOrObstacle.
                    if (detail.Discriminator == FieldDetailType.FieldBoss)
                        SetFieldBoss(detail, cell.BackGround);
                    else if (detail.Discriminator == FieldDetailType.CrystalCastle)
                        SetCrystalCastle(detail);
                    else
                        SetEmpireOrResourceOrObstacle(detail);

                    break;
                case UpdateCellType.Remove: // 満了通知, 次セルにダミーを生成するため継続をせず直接Neutral化
                    // No effect is played here. The boss view is disposed and the cell emptied at
                    // once, and the signal is sent below.
                    _fieldBossView.Dispose();
                    SetEmptyCell();
                    break;
            }

            // EffectorTask is non-null here only if a case above started an effect, and then the
            // signal comes from its callback. Otherwise the signal is sent now, which also covers
            // update types with no case.
            if (EffectorTask != null)
            {
                EffectorTask.FireAndForget();
            }
            else
            {
                _backgroundChanged.OnNext(null);
            }
        }

        /// <summary>
        /// True while the cell is empty or a forced teleport-out is running. It becomes false once
        /// SetEmpireOrResourceOrObstacle applies a non-null detail.
        /// </summary>
        public bool IsVisibleTerrainSprite { get; private set; }

        private void SetEmpireOrResourceOrObstacle(FieldDetail detail)
        {
            // The boss, castle and NPC empire views are torn down first; the NPC empire view is
            // filled again below for that type.
            _fieldCrystalCastleView.Dispose();
            _fieldBossView.Dispose();
            _npcEmpireView.Dispose();

            if (detail == null)
            {
                SetEmptyCell();
                return;
            }

            if(detail.Discriminator != FieldDetailType.Obstacle)
            {
                _fieldObstacleObjectView.Dispose();
            }
            else
            {
                _fieldObstacleObjectView.Detail = detail;
            }

            _grade.SetGrade(detail.DisplayGrade, detail.Relationship, 
                detail.Discriminator == FieldDetailType.NpcEmpire, IsAbsent(detail));
            _name.Detail = detail;

            // Effect flags are set per type. WarTrace and DriftingFieldBossTrace leave some flags
            // as they were, because the effector is not cleared here. A trace shows its effect
            // only while RemainderTime is above zero, so a zero time gives false.
            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                    var detailEmpire = (FieldDetailEmpire)detail;
                    _effector.SetHeroCapturing(detailEmpire.HasCapturedHero);
                    _effector.SetEffectiveTitle(detailEmpire.Owner.EffectiveTitleMaster);
                    _effector.SetWarTraceOccupancy(false);
                    _effector.SetDriftingFieldBossTrace(false);
                    break;
                case FieldDetailType.NpcEmpire:
                    var detailNpcEmpire = (FieldDetailNpcEmpire)detail;
                    _effector.SetHeroCapturing(false);
                    _effector.SetEffectiveTitle(null);
                    _effector.SetWarTraceOccupancy(false);
                    _effector.SetDriftingFieldBossTrace(false);
                    _npcEmpireView.Detail = detailNpcEmpire;
                    break;
                case FieldDetailType.WarTrace:
                    _effector.SetWarTraceOccupancy(detail.RemainderTime > TimeSpan.Zero);
                    _effector.SetDriftingFieldBossTrace(false);
                    break;
                case FieldDetailType.DriftingFieldBossTrace:
                    _effector.SetDriftingFieldBossTrace(detail.RemainderTime > TimeSpan.Zero);
                    break;
                default:
                    _effector.SetHeroCapturing(false);
                    _effector.SetEffectiveTitle(null);
                    _effector.SetWarTraceOccupancy(false);
                    _effector.SetDriftingFieldBossTrace(false);
                    break;
            }

            _jobView.Detail = detail;
            IsVisibleTerrainSprite = false;
        }

        private bool IsAbsent(FieldDetail detail)
        {
            if (detail.Discriminator == FieldDetailType.Empire)
            {
                var detailEmpire = (FieldDetailEmpire) detail;
                return detailEmpire.IsAbsent ?? false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns early when the boss view's Equals accepts the new detail; otherwise the cell is
        /// emptied and the boss view gets the detail. SetEmptyCell does not touch the boss view, so
        /// the boss is replaced by assignment, not disposed.
        /// </summary>
        private void SetFieldBoss(FieldDetail detail, CellBackground cell)
        {
            var actual = (FieldDetailFieldBoss) detail;
            if(_fieldBossView.Equals(actual))
            {
                return;
            }

            SetEmptyCell();
            _fieldBossView.Detail = actual;
        }

        private void SetCrystalCastle(FieldDetail detail)
        {
            SetEmptyCell();
            _fieldCrystalCastleView.Detail = (FieldDetailCrystalCastle) detail;
            // The boss view is disposed after the castle detail is set, so a cell switching from
            // boss to castle loses the boss.
            _fieldBossView.Dispose();
        }

        /// <summary>
        /// Resets every sub-view except the boss view. The name view is reset rather than disposed
        /// so it stays usable; only Dispose disposes it.
        /// </summary>
        private void SetEmptyCell()
        {
            _grade.Dispose();
            _name.Reset();
            _jobView.Dispose();
            _npcEmpireView.Dispose();
            _fieldCrystalCastleView.Dispose();
            _fieldObstacleObjectView.Dispose();
            _effector.ClearEffects();
            IsVisibleTerrainSprite = true;
        }

        public void Dispose()
        {
            // The effect is cancelled before the cell is cleared. Then the boss and name views,
            // which SetEmptyCell leaves alone, are disposed.
            CancelPreviousEffectCts();
            SetEmptyCell();
            _fieldBossView.Dispose();
            _name.Dispose();
        }
    }
}
