/*
 * Drives one cell's detail visuals (ground image, grade, name, job, field boss, crystal castle and
 * effects) from a cell model and an update type. Teleport in and out and boss death or departure
 * start an effector or boss task. That task is tied to _updateCts, and the next UpdateCell cancels
 * it before doing anything else. Show, Teleport and Hide apply the state directly. Once Dispose
 * runs, every entry point and deferred callback checks the disposed flag and does nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    internal class FieldDetailView : IDisposable
    {
        private CellGroundImage _groundImage;
        private FieldDetailGradeView _grade;
        private FieldDetailNameView _name;
        private CellJobView _jobView;
        private FieldBossView _fieldBossView;
        private FieldCrystalCastleView _fieldCrystalCastleView;
        private CellEffector _effector;
        private bool _disposed;

        public FieldDetailView(
            CellGroundImage groundImage,
            FieldDetailGradeView grade,
            FieldDetailNameView name,
            CellJobView jobView,
            FieldBossView fieldBossView,
            FieldCrystalCastleView fieldCrystalCastleView,
            CellEffector effector)
        {
            _groundImage = groundImage;
            _grade = grade;
            _name = name;
            _jobView = jobView;
            _fieldBossView = fieldBossView;
            _fieldCrystalCastleView = fieldCrystalCastleView;
            _effector = effector;
        }

        private CancellationTokenSource _updateCts;

        private Task EffectorTask { get; set; }

        public void UpdateCell(CellContentModel cell, UpdateCellType updateCellType)
        {
            if (IsDestroyed())
            {
                return;
            }
            // The detail is captured now, while cell.BackGround is read again when a deferred
            // callback runs.
            FieldDetail detail = cell.Detail;
            // 別の移動を開始したら演出世代を切り替える
            if (_updateCts != null)
            {
                // 進行中の Teleport と同じ UpdateCell が呼ばれた場合は無視
                if (!_updateCts.IsCancellationRequested && EffectorTask != null && !EffectorTask.IsCompleted && updateCellType == UpdateCellType.Teleport)
                {
                    // This ignore applies only when the incoming type is Teleport and the previous
                    // task is still running and not cancelled. Every other type cancels that task.
                    return;
                }
                _updateCts.Cancel();
                // Both are cleared so that Show, Teleport and Hide, which start no task, leave
                // nothing for the fire-and-forget step below.
                _updateCts = null;
                EffectorTask = null;
            }

            switch (updateCellType)
            {
                case UpdateCellType.TeleportIn:
                    // The cell is emptied first, and the detail appears only from the effector's
                    // callback.
                    SetEmptyCell(cell.BackGround);
                    _updateCts = new CancellationTokenSource();
                    EffectorTask = _effector.TeleportInAsync(() =>
                    {
                        SetDetail(detail, cell.BackGround);
                    }, _updateCts.Token);
                    break;
                case UpdateCellType.TeleportOut:
                    _updateCts = new CancellationTokenSource();
                    EffectorTask = _effector.TeleportOutAsync(() =>
                    {
                        // Unlike TeleportIn, the current visuals stay until the effector calls
                        // back to empty the cell.
                        SetEmptyCell(cell.BackGround);
                    }, _updateCts.Token);
                    break;
                case UpdateCellType.FieldBossDead:
                    _updateCts = new CancellationTokenSource();
                    EffectorTask = _fieldBossView.KillBossAsync(_updateCts.Token)
                        .OnSuccess(() => SetDetail(detail, cell.BackGround));
                    break;
                case UpdateCellType.FieldBossLeave:
                    _updateCts = new CancellationTokenSource();
                    EffectorTask = _fieldBossView.TimeoutBossAsync(_updateCts.Token)
                        .OnSuccess(() => SetDetail(detail, cell.BackGround));
                    break;
                case UpdateCellType.Show:
                case UpdateCellType.Teleport:
                    // The field boss detail goes to the boss view while the regular visuals are
                    // emptied, and the boss view is not deactivated here.
                    if (detail.Discriminator == FieldDetailType.FieldBoss)
                    {
                        // そのままセットしつつ非表示になっているだけなので残っているとちらつく
                        SetEmptyCell(cell.BackGround);
                        _fieldBossView.Detail = (FieldDetailFieldBoss)detail;
                    }
                    else if (detail.Discriminator == FieldDetailType.CrystalCastle)
                    {
                        // 同様
                        SetEmptyCell(cell.BackGround);
                        // This assignment must follow SetEmptyCell, which sets the castle detail
                        // to null and would otherwise wipe it.
                        _fieldCrystalCastleView.Detail = (FieldDetailCrystalCastle)detail;
                        _fieldBossView.Deactivate();
                    }
                    else
                    {
                        _fieldBossView.Deactivate();
                        SetDetail(detail, cell.BackGround);
                    }
                    break;
                case UpdateCellType.Hide:
                    _fieldBossView.Deactivate();
                    SetEmptyCell(cell.BackGround);
                    break;
            }
            // Only the four animated cases set EffectorTask.
            if (EffectorTask != null)
            {
                EffectorTask.FireAndForget();
            }
        }

        /// <summary>
        /// A null detail falls back to an empty cell. Otherwise the castle view is cleared, because
        /// this path is for non-castle details.
        /// </summary>
        private void SetDetail(FieldDetail detail, CellBackground cell)
        {
            if (IsDestroyed())
            {
                return;
            }
            if (detail == null)
            {
                SetEmptyCell(cell);
                return;
            }
            _fieldCrystalCastleView.Detail = null;

            // The ground image takes the background's vertex flag.
            _groundImage.SetDetail(detail, cell.Code.IsVertex);
            _grade.SetGrade(detail.DisplayGrade, detail.Relationship);
            _name.Detail = detail;

            // The capture effect is turned on only for an Empire whose HasCapturedHero is set, and
            // is turned off in every other case.
            bool hasHeroCapture = detail.Discriminator == FieldDetailType.Empire && ((FieldDetailEmpire)detail).HasCapturedHero;
            _effector.SetHeroCapturing(hasHeroCapture);
            _jobView.Detail = detail;
        }

        /// <summary>
        /// The boss view is not touched here. Callers that need it hidden call Deactivate on it
        /// separately.
        /// </summary>
        private void SetEmptyCell(CellBackground cell)
        {
            if (IsDestroyed())
            {
                return;
            }
            _fieldCrystalCastleView.Detail = null;

            _groundImage.SetEmptyCell(cell);
            _grade.Deactivate();
            _name.Detail = null;
            _jobView.Deactivate();
            _effector.ClearEffects();
        }

        /// <summary>
        /// Unlike SetEmptyCell, this hides the boss view and leaves the ground image and castle
        /// view as they are.
        /// </summary>
        internal void Deactivate()
        {
            if (IsDestroyed())
            {
                return;
            }
            _grade.Deactivate();
            _jobView.Deactivate();
            _fieldBossView.Deactivate();
            _name.Detail = null;
            _effector.ClearEffects();
        }

        private bool IsDestroyed()
        {
            // 終了処理後にUI処理が入ったらしぬのでガード
            return _disposed;
        }

        /// <summary>
        /// The flag is set after the child views are disposed. Task callbacks that fire later then
        /// return early.
        /// </summary>
        public void Dispose()
        {
            _fieldBossView.Dispose();
            _jobView.Dispose();
            _disposed = true;
        }
    }
}
