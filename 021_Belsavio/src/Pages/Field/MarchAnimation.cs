/*
 * Shows and drives the march animation under a container object for one march. Each Update hides
 * it when the march is out of range. Otherwise, when the arrival result or march status has
 * changed, it loads an animator prefab asynchronously for the march's animation id and sets its
 * trigger, facing and tint. The loaded animator is kept in a single task-valued cache that is
 * reused while the id stays the same and destroyed when it changes, and any pending load is
 * cancelled whenever a new one may start. A MarchSoldierUpdateChecker remembers the last state
 * applied, so repeated updates with the same data do nothing, and Clear resets it so the next
 * Update applies the animation again. Sound effects for staying own or enemy marches are played
 * through the parent audio consumer.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    public class MarchAnimation
    {
        private readonly GameObject _marchContainer;
        private readonly IAudioConsumer _parent;
        private readonly Text _userName;
        private readonly MarchSoldierUpdateChecker _updateChecker;
        /// <summary>
        /// Load of the current animator. It only counts as cached once it has completed without an
        /// exception; otherwise GetOrCreate starts a new load.
        /// </summary>
        private Task<MarchAnimationCache> _cache;
        /// <summary>
        /// Cancels the load started by the last GetOrCreate and is replaced each time a new load
        /// starts.
        /// </summary>
        private CancellationTokenSource _cts;

        public MarchAnimation(GameObject marchContainer, IAudioConsumer parent, Text userName)
        {
            _marchContainer = marchContainer;
            _parent = parent;
            _updateChecker = new MarchSoldierUpdateChecker();
            _userName = userName;
        }

        /// <summary>
        /// Nothing happens while the container is inactive in the hierarchy; MovableObjectContent
        /// calls this again from OnEnableInternal after re-activation.
        /// </summary>
        public void Update(MarchSoldier march)
        {
            if (!_marchContainer.activeInHierarchy)
            {
                return;
            }

            if (march.IsInRange)
            {
                // Runs ahead of the change check, so the sound is started on every Update call
                // that meets PlaySe's conditions, not only when the march state changes.
                PlaySe(march);

                // Check returns false when the arrival result and status match the last applied
                // pair, so the animator is not re-triggered.
                if (!_updateChecker.Check(march))
                {
                    return;
                }

                var cache = GetOrCreate(march);
                // An already finished load is applied at once. A faulted one is ignored here and
                // replaced by a fresh load on the next Update that reports a change.
                if (cache.IsCompleted)
                {
                    if (cache.Status == TaskStatus.RanToCompletion)
                    {
                        SetMarchAnimation(march, cache.Result.Animator);
                    }
                }
                else
                {
                    // A load still in flight applies the animation when it succeeds, using the
                    // march captured from this call.
                    cache.OnSuccess(tAnim =>
                    {
                        SetMarchAnimation(march, tAnim.Animator);
                    }, _marchContainer).FireAndForget();
                }
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Resets the checker so the next in-range Update re-applies the animation, and hides the
        /// animator and user name; further calls do nothing until Check stores a state again.
        /// </summary>
        public void Clear()
        {
            if (_updateChecker.IsCleared)
            {
                return;
            }

            _updateChecker.Clear();
            SetActive(false);
        }

        private void SetActive(bool value)
        {
            var animData = GetCacheOrDefault();
            if (animData != null)
            {
                animData.Animator.gameObject.SetActive(value);
            }
            _userName.gameObject.SetActive(value);
        }

        /// <summary>
        /// Always cancels the previous token first. A cache that completed successfully with the
        /// same id is returned unchanged, and cancelling a finished task has no effect on it. A
        /// pending, failed or different-id cache is dropped by DeleteIfAnimationIdChanged, and a
        /// new load starts with a fresh token.
        /// </summary>
        private Task<MarchAnimationCache> GetOrCreate(MarchSoldier march)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }

            int id = march.AnimationId;
            DeleteIfAnimationIdChanged(id);

            if (_cache == null)
            {
                _cts = new CancellationTokenSource();
                _cache = LoadAsync(id, _cts.Token);
            }
            return _cache;
        }

        /// <summary>
        /// Treats a cache that has not completed successfully as absent and drops it. A finished
        /// cache for another id has its animator object destroyed. Every child of the container is
        /// detached first, so the old object leaves the container at once even though Destroy is
        /// deferred.
        /// </summary>
        private void DeleteIfAnimationIdChanged(int animationId)
        {
            var cache = GetCacheOrDefault();
            if (cache == null)
            {
                _cache = null;
                return;
            }

            if (cache.AnimationId != animationId)
            {
                var cachedAnim = cache.Animator;
                _marchContainer.transform.DetachChildren();
                GameObject.Destroy(cachedAnim.gameObject);
                _cache = null;
            }
        }

        private Task<MarchAnimationCache> LoadAsync(int animationId, CancellationToken ct)
        {
            // Returns an already faulted task instead of loading. Update and GetCacheOrDefault
            // both treat it as having no animator, and the next GetOrCreate replaces it.
            if (_marchContainer == null || !_marchContainer.activeInHierarchy)
            {
                // 明示的なタスク破棄はこれしかない
                return Task.FromException<MarchAnimationCache>(new TaskCanceledException());
            }

            // The loaded object is wrapped with the id it was loaded for, which
            // DeleteIfAnimationIdChanged compares against later.
            return ImageExtensions.CreateFieldMarchPrefabAsync(_marchContainer, _parent.GetAssetManager(), animationId, ct)
                .OnSuccess(obj => new MarchAnimationCache(animationId, obj.GetComponent<Animator>()));
        }

        /// <summary>
        /// Returns the loaded cache only when the task finished without an exception; pending,
        /// failed or absent loads yield null.
        /// </summary>
        private MarchAnimationCache GetCacheOrDefault()
        {
            if (_cache != null && _cache.IsCompleted && _cache.Exception == null)
            {
                return _cache.Result;
            }

            return default;
        }

        private void SetMarchAnimation(MarchSoldier march, Animator animator)
        {
            if (animator == null)
            {
                return;
            }
            // Shows the animator and the user name before its state is set.
            SetActive(true);

            // 通常の進軍方向ベクトルは左下向きを原点としているのに対し、
            // 進軍アニメーションの場合は右下向きが原点のため、揃えるために回転させている。
            var angleDegree = 180 - march.Direction.Degree;

            // Example: a direction of 30 degrees gives 150, which ToDirection maps to Down without
            // flip. A direction of 200 degrees gives -20, which is normalized to 340 and maps to
            // Up with flip.
            var direction = ToDirection(angleDegree);
            var action = MarchActionType.March;
            // Every arrival result type, listed or not, selects Attack; only a staying march with
            // an arrival result leaves the default March action.
            if (march.ArrivalResult != null && march.Type == JobMarchStatusType.Staying)
            {
                switch (march.ArrivalResult.Discriminator)
                {
                    case MarchArrivalResultType.AttackCity:
                    case MarchArrivalResultType.AttackFieldBoss:
                    default:
                        action = MarchActionType.Attack;
                        break;
                }
            }

            var scale = _marchContainer.transform.localScale;
            // Mirroring is applied to the container rather than the animator, so the x scale is
            // always exactly 1 or -1 while y and z are kept.
            scale.x = direction.IsFlip ? -1 : 1;
            _marchContainer.transform.localScale = scale;

            // 実装が特殊なので // OcPrefabs 側と共通化しない
            if (march.MarchType != MarchType.Go)
            {
                // Runs only for march types other than Go. The last Image found under the
                // animator, inactive ones included, is tinted; an animator with one Image or none
                // stays untinted.
                var animationColor = GetAnimationColor(march.Relationship, march.IsEnemy);
                var images = animator.GetComponentsInChildren<Image>(true);
                if (images.Count() > 1)
                {
                    images.Last().color = animationColor;
                }
            }

            // Attack uses a bare trigger name with no direction, so its facing comes only from the
            // container flip. March appends the variation, giving MarchUp or MarchDown.
            string key;
            switch (action)
            {
                case MarchActionType.Attack:
                    key = $"{action.ToString()}";
                    break;
                default:
                    key = $"{action.ToString()}{direction.Type.ToString()}";
                    break;
            }

            animator.SetTrigger(key);
        }

        /// <summary>
        /// Plays sound only for the player's own marches or enemy marches that are staying with an
        /// arrival result and are not dummies. It runs as a fire-and-forget coroutine.
        /// </summary>
        private void PlaySe(MarchSoldier march)
        {
            if (march.Relationship == UserRelationship.Self ||
                march.IsEnemy)
            {
                if (march.ArrivalResult != null &&
                    march.Type == JobMarchStatusType.Staying &&
                    !march.IsDummy)
                {
                    PlaySeIterator(march).StartCoroutine().FireAndForget();
                }
            }
        }

        private IEnumerator PlaySeIterator(MarchSoldier march)
        {
            // Field boss attacks use the second attack sound; city attacks and any other result
            // type use the first.
            switch (march.ArrivalResult.Discriminator)
            {
                case MarchArrivalResultType.AttackCity:
                default:
                    {
                        var seName = SoundEffectNames.Attack1;
                        yield return _parent.Play(seName);
                        break;
                    }
                case MarchArrivalResultType.AttackFieldBoss:
                    {
                        var seName = SoundEffectNames.Attack2;
                        yield return _parent.Play(seName);
                        break;
                    }
            }
        }

        /// <summary>
        /// Normalizes the angle into [0, 360) and picks a 90-degree quadrant by integer division: 0
        /// to under 90 is NorthWest (Up), 90 to under 180 is SouthWest (Down), 180 to under 270 is
        /// SouthEast (Down, flipped), and the rest is NorthEast (Up, flipped).
        /// </summary>
        private static MarchDirection ToDirection(float angleDegree)
        {
            angleDegree = angleDegree % 360;

            // 角度が負の値の場合は360足して正の値にする
            if (angleDegree < 0)
            {
                angleDegree = angleDegree + 360;
            }

            MarchVariationType checkValue;
            var directionType = (MarchDirectionType)(int)(angleDegree / 90);
            switch (directionType)
            {
                case MarchDirectionType.NorthWest:
                    checkValue = MarchVariationType.Up;
                    break;
                case MarchDirectionType.SouthWest:
                    checkValue = MarchVariationType.Down;
                    break;
                case MarchDirectionType.SouthEast:
                    return new MarchDirection(MarchVariationType.Down, true);
                case MarchDirectionType.NorthEast:
                default:
                    return new MarchDirection(MarchVariationType.Up, true);
            }
            return new MarchDirection(checkValue, false);
        }

        /// <summary>
        /// Picks the march icon tint by relationship. Other is split by the enemy flag, and any
        /// unlisted relationship gets white.
        /// </summary>
        private static Color32 GetAnimationColor(UserRelationship r, bool isEnemy)
        {
            switch (r)
            {
                case UserRelationship.Self:
                    return new Color32(81, 183, 255, 255);
                case UserRelationship.Allied:
                    return new Color32(70, 255, 64, 255);
                case UserRelationship.Other:
                    // 敵対勢力には赤色の行軍アイコンを使用する
                    if (isEnemy)
                    {
                        return new Color32(253, 111, 113, 255);
                    }
                    // 勢力に属さない行軍アイコンは白色
                    else
                    {
                        return new Color32(224, 224, 224, 255);
                    }
                default:
                    return UnityEngine.Color.white;
            }
        }

        /// <summary>
        /// Animation variation plus whether the container must be mirrored on x.
        /// </summary>
        private struct MarchDirection
        {
            public MarchDirection(MarchVariationType type, bool isFlip) : this()
            {
                Type = type;
                IsFlip = isFlip;
            }

            public MarchVariationType Type { get; private set; }

            public bool IsFlip { get; private set; }
        }

        /// <summary>
        /// Pairs a loaded animator with the animation id it was loaded for.
        /// </summary>
        private class MarchAnimationCache
        {
            public MarchAnimationCache(int animationId, Animator animator)
            {
                AnimationId = animationId;
                Animator = animator;
            }

            public int AnimationId { get; private set; }

            public Animator Animator { get; private set; }
        }

        private enum MarchActionType
        {
            March = 1,
            Attack = 2,
        }

        private enum MarchDirectionType
        {
            NorthWest,
            SouthWest,
            SouthEast,
            NorthEast,
        }

        private enum MarchVariationType
        {
            Up = 1,
            Down = 2,
        }
    }
}
