/*
 * Drives the boss display of one field cell: a pooled boss image object, a pooled info panel with
 * its model, the grade, effects and the damage view. Setting Detail cancels the previous update,
 * starts a new CancellationTokenSource and refreshes each part under its token. A detail that is
 * an object part disposes the view instead. Equals lets callers skip updates when nothing compared
 * has changed. Kill, Timeout and Awake play an animator trigger on the loaded boss object, wait
 * for its particle effect, then Dispose. Dispose resets effects and returns pooled objects.
 * IsDestroyed, true once Unity treats _objectGroup as null, guards most entry points.
 */
using System;
using WelneLio.UI.Cache;
using Belsavio.DataModels;
using System.Threading;
using WelneLio.UI.Controls;
using WelneLio;
using UnityEngine;
using System.Threading.Tasks;
using System.Collections;
using System.Linq;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// This is a cache of info panels created from the prefab, with the cache layer's GameObject
    /// passed to the base cache.
    /// </summary>
    class FieldCellBossInfoContentPool : ContentCache<FieldCellBossInfoContent>
    {
        public FieldCellBossInfoContentPool(FieldCellBossInfoContent prefab, Transform cacheLayer)
            : base(0, prefab.gameObject, cacheLayer.gameObject)
        {
        }
    }

    class FieldCellBossView : IDisposable
    {
        FieldCellBossInfoContentPool _bossInfoContentPool;
        GameObject _bossInfoParent;
        FieldCellBossInfoContent _bossInfoContent;
        FieldCellBossInfoContentModel _bossInfoContentModel;
        Transform _objectGroup;
        FieldCellBossPool _fieldBossPool;
        FieldCellGradeView _grade;
        FieldCellEffectView _effector;
        FieldDetailFieldBoss _boss;
        FieldBossDamageView _damageView;
        /// <summary>
        /// The world type is fixed for this view and forms part of every image key.
        /// </summary>
        readonly WorldType _worldType;

        /// <summary>
        /// This stores the protection state of the current boss so that Equals can detect a change
        /// without the stored detail.
        /// </summary>
        bool _isBossProtected;

        /// <summary>
        /// The source for the current Detail update; the image load and the async effect calls use
        /// its token, so a newer Detail cancels them.
        /// </summary>
        CancellationTokenSource _updateCts;

        /// <summary>
        /// The key and the load task of the current boss image. Together they let SetFieldBossImage
        /// skip a reload and ClearFieldBossCache release under the matching key.
        /// </summary>
        FieldCellBossImageInfo _fieldBossImageInfo;
        Task<GameObject> _fieldBossCache;

        public FieldCellBossView(
            GameObject bossInfoParent,
            Transform objectGroup,
            FieldCellBossPool fieldBossPool,
            FieldCellBossInfoContentPool fieldBossInfoPool,
            FieldCellGradeView grade,
            FieldCellEffectView effector,
            FieldBossDamageView damageView,
            WorldType worldType)
        {
            _bossInfoContentPool = fieldBossInfoPool;
            _bossInfoParent = bossInfoParent;
            _objectGroup = objectGroup;
            _fieldBossPool = fieldBossPool;
            _grade = grade;
            _effector = effector;
            _damageView = damageView;
            _worldType = worldType;

            _bossInfoContentModel = null;
            _bossInfoContent = null;

            _boss = null;
            _isBossProtected = false;
            _updateCts = null;
            _fieldBossCache = null;
            _fieldBossImageInfo = FieldCellBossImageInfo.Invalid;
        }

        public FieldDetailFieldBoss Detail {
            set {
                if (IsDestroyed()) {
                    return;
                }

                if (value.IsObjectPart) {
                    Dispose();
                    return;
                }

                _boss = value;

                _isBossProtected = IsProtected(value);

                CancelPrevious(false);
                _updateCts = new CancellationTokenSource();

                // A detail without a boss or master stops here, after it is stored. The image,
                // grade, info and effects keep their earlier state.
                if (value.FieldBoss == null || value.FieldBoss.FieldBossMaster == null) {
                    return;
                }
                var bossMaster = value.FieldBoss.FieldBossMaster;

                var bossImageInfo = new FieldCellBossImageInfo(bossMaster.ImageId, value.FieldBoss.Type, _worldType);
                SetFieldBossImage(bossImageInfo, _updateCts.Token);

                var relationship = GetUserRelationship(value);
                _grade.SetGrade(bossMaster.Level, relationship, value.IsObjectPart, false);
                SetBossInfo(value);

                // A null awakening flag counts as not awakening.
                var isAwakening = bossMaster.IsAwakening ?? false;
                _effector.SetFieldBossAwakening(isAwakening);

                // Summoned takes precedence over time attack, so at most one of these async
                // effects starts per update.
                if (value.IsSummoned) {
                    _effector.SetFieldBossSummonedAsync(value.SummonerInfo, _updateCts.Token).FireAndForget();
                }
                else if (value.IsTimeAttackTarget) {
                    _effector.SetTimeAttackFieldBossAsync(value.TimeAttackInfo, _updateCts.Token).FireAndForget();
                }

                var isDrift = value.FieldBoss.Type == FieldBossType.Drifting;
                _effector.SetDriftingFieldBoss(isDrift);

                // The damage view is started on the first detail that reaches this point.
                if (!_damageView.IsStarted) {
                    _damageView.Start();
                }
            }
        }

        /// <summary>
        /// A summoned boss uses the summoner's flag. A time-attack boss uses its flag only when the
        /// relationship is allied and is otherwise always protected. Any other boss is unprotected.
        /// </summary>
        static bool IsProtected(FieldDetailFieldBoss boss)
        {
            if (boss.IsSummoned) {
                return boss.SummonerInfo.IsProtected;
            } else if (boss.IsTimeAttackTarget) {
                var ur = boss.TimeAttackInfo.GetRelationship();
                if (ur == UserRelationship.Allied) {
                    return boss.TimeAttackInfo.IsProtected;
                } else {
                    return true;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// The model and the panel are created once and reused. Enable is called only when the
        /// panel is not already bound to this model, so later updates reach it through property
        /// changes.
        /// </summary>
        void SetBossInfo(FieldDetailFieldBoss boss)
        {
            if (_bossInfoContentModel == null) {
                _bossInfoContentModel = new FieldCellBossInfoContentModel();
            }
            _bossInfoContentModel.UpdateBoss(boss);
            if (_bossInfoContent == null) {
                _bossInfoContent = _bossInfoContentPool.GetContent(_bossInfoParent);
            }
            if (!object.ReferenceEquals(_bossInfoContent.DataContext, _bossInfoContentModel)) {
                _bossInfoContent.gameObject.Enable(_bossInfoContentModel);
            }
        }

        UserRelationship GetUserRelationship(FieldDetailFieldBoss detail)
        {
            if (detail.IsSummoned) {
                return detail.SummonerInfo.GetRelationship();
            } else if (detail.IsTimeAttackTarget) {
                return detail.TimeAttackInfo.GetRelationship();
            } else {
                return detail.Relationship;
            }
        }

        /// <summary>
        /// Returns true only if the stored boss matches in object-part flag, boss id, life,
        /// protection, summoned flag, time-attack flag and time-attack info. Other fields, such as
        /// relationship, type or image, are not compared. It returns false before any Detail and
        /// after Dispose.
        /// </summary>
        public bool Equals(FieldDetailFieldBoss newBoss)
        {
            if (_boss == null) {
                return false;
            }
            if (_boss.IsObjectPart != newBoss.IsObjectPart) {
                return false;
            }
            // With null-conditional access, two details both lacking FieldBoss compare equal here.
            if (_boss.FieldBoss?.Id != newBoss.FieldBoss?.Id) {
                return false;
            }
            if (_boss.FieldBoss?.Life != newBoss.FieldBoss?.Life) {
                return false;
            }
            if (_isBossProtected != IsProtected(newBoss)) {
                return false;
            }
            if (newBoss.IsSummoned != _boss.IsSummoned) {
                return false;
            }
            if (newBoss.IsTimeAttackTarget) {
                if (!_boss.IsTimeAttackTarget) {
                    return false;
                }
                if (!_boss.TimeAttackInfo.Equals(newBoss.TimeAttackInfo)) {
                    return false;
                }
            } else if (_boss.IsTimeAttackTarget) {
                return false;
            }
            return true;
        }

        bool IsDestroyed()
        {
            return _objectGroup == null;
        }

        /// <summary>
        /// Only Dispose passes true to stop the damage view; a normal Detail update leaves it
        /// running.
        /// </summary>
        void CancelPrevious(bool damageViewStop)
        {
            // Cancel previous boss update.
            if (_updateCts != null) {
                _updateCts.Cancel();
                _updateCts = null;
            }
            if (damageViewStop) {
                _damageView.Stop();
            }
        }

        /// <summary>
        /// A new load is started under the given token, and the old object is released back to the
        /// pool.
        /// </summary>
        void SetFieldBossImage(FieldCellBossImageInfo info, CancellationToken ct)
        {
            if (IsDestroyed()) {
                return;
            }

            // The same image with a loaded cache is kept. A pending, failed or cancelled load is
            // fetched again.
            if (_fieldBossImageInfo == info && IsFieldBossCacheEnable() && _fieldBossCache.IsCompleted) {
                // 差分が少ない時はなにもしない
                return;
            }

            // CacheをReleaseする
            ClearFieldBossCache();

            _fieldBossImageInfo = info;
            // The loaded object goes under _objectGroup. Its root must be a RectTransform for the
            // cast in the callback, which centres it by zeroing anchoredPosition.
            _fieldBossCache = _fieldBossPool.GetContentAsync(info, _objectGroup.gameObject, ct);
            _fieldBossCache.Fire(b => {
                // 位置調整
                ((RectTransform)b.Result.transform).anchoredPosition = Vector2.zero;
            });
        }

        /// <summary>
        /// The cache counts as usable while it exists and has not faulted or been cancelled; it may
        /// still be loading.
        /// </summary>
        bool IsFieldBossCacheEnable()
        {
            return _fieldBossCache != null &&
            !_fieldBossCache.IsFaulted &&
            !_fieldBossCache.IsCanceled;
        }

        void ClearFieldBossCache()
        {
            if (_fieldBossCache != null) {
                // Copying to locals makes the callback release under the key the object was loaded
                // with, even after _fieldBossImageInfo changes.
                var info = _fieldBossImageInfo;
                var pool = _fieldBossPool;
                _fieldBossCache.Fire(t => pool.ReleaseContent(info, t.Result));
                _fieldBossCache = null;
            }
        }

        internal void Suspend(bool value)
        {
            if (_bossInfoContentModel != null) {
                _bossInfoContentModel.IsSuspending = value;
            }
        }

        /// <summary>
        /// After destruction this returns a faulted task holding a TaskCanceledException. With no
        /// image it completes without disposing. Otherwise it plays "Dead" and disposes only if
        /// that succeeds.
        /// </summary>
        public Task KillBossAsync(CancellationToken ct)
        {
            if (IsDestroyed()) {
                return Task.FromException(new TaskCanceledException());
            }
            if (_fieldBossCache == null) {
                return Task.CompletedTask;
            }
            return PlayAnimationTriggerAsync("Dead", ct).OnSuccess(() => Dispose());
        }

        public Task TimeoutBossAsync(CancellationToken ct)
        {
            if (IsDestroyed()) {
                return Task.FromException(new TaskCanceledException());
            }
            if (_fieldBossCache == null) {
                return Task.CompletedTask;
            }
            return PlayAnimationTriggerAsync("Timeout", ct).OnSuccess(() => Dispose());
        }

        /// <summary>
        /// Awakening plays the same "Dead" exit as a kill.
        /// </summary>
        public Task AwakeBossAsync(CancellationToken ct)
        {
            return KillBossAsync(ct);
        }

        private Task PlayAnimationTriggerAsync(string triggerName, CancellationToken ct)
        {
            if (_fieldBossCache != null) {
                return _fieldBossCache.OnSuccessWithTask(go => PlayAnimationTriggerAsyncInternal(triggerName, go, ct));
            }
            return Task.CompletedTask;
        }

        private Task PlayAnimationTriggerAsyncInternal(string triggerName, GameObject go, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(PlayAnimationTriggerIterator(triggerName, ct), ct, go);
        }

        /// <summary>
        /// The coroutine ends early on cancellation, destruction, or an image that is not fully
        /// loaded. The trigger check matches by substring, so any parameter whose name contains the
        /// text passes. Afterwards it waits for the duration of the first ParticleSystem, inactive
        /// ones included, under a child named like the trigger. With no such child or particle it
        /// ends right after setting the trigger.
        /// </summary>
        IEnumerator PlayAnimationTriggerIterator(string triggerName, CancellationToken ct)
        {
            if (ct.IsCancellationRequested || IsDestroyed() || _fieldBossCache == null || _fieldBossCache.Status != TaskStatus.RanToCompletion) {
                yield break;
            }

            var bossAnimator = _fieldBossCache.Result.GetComponent<Animator>();
            var hasTrigger = bossAnimator.parameters.Where(x => x.name.Contains(triggerName)).Any();
            if (!hasTrigger) {
                yield break;
            }

            bossAnimator.SetTrigger(triggerName);

            var child = bossAnimator.transform.FindChild(triggerName);
            if (child == null) {
                yield break;
            }

            var particles = child.GetComponentsInChildren<ParticleSystem>(true);
            var particle = particles.FirstOrDefault();
            if (particle == null) {
                yield break;
            }

            yield return TaskHelper.Delay(particle.duration, bossAnimator, ct);
        }

        /// <summary>
        /// Clearing _boss and cancelling run even after destruction; the effect resets and pool
        /// releases run only while objects exist. Dropping the model makes the next SetBossInfo
        /// build a fresh one.
        /// </summary>
        public void Dispose()
        {
            _boss = null;
            CancelPrevious(true);
            if (IsDestroyed()) {
                return;
            }
            _effector.SetFieldBossAwakening(false);
            _effector.ClearBossSummoned();
            _effector.SetDriftingFieldBoss(false);
            if (_bossInfoContent != null) {
                _bossInfoContent.gameObject.Disable();
                _bossInfoContentPool.ReleaseContent(_bossInfoContent);
                _bossInfoContent = null;
            }
            _bossInfoContentModel = null;
            ClearFieldBossCache();
        }
    }
}
