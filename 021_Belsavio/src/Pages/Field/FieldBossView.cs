/*
 * Displays a field boss on a cell. It loads and caches the boss prefab by image id, sets the grade
 * and life slider, and can update a countdown text every second. Each Detail assignment cancels
 * the previous _updateCts. A token registration on that source disposes the previous countdown
 * timer, and the same token is passed to the prefab load. KillBossAsync and TimeoutBossAsync set a
 * named animator trigger on the cached prefab, wait for a particle system's duration and then
 * deactivate the view. Dispose cancels pending work and makes later setters and Deactivate return
 * early.
 */
using WelneLio;
using Belsavio.DataModels;
using WelneLio.Timer;
using Belsavio.ResourceModel;
using System.Reactive.Disposables;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections;
using System.Threading;
using GeneratedCommon.Tasks;
using System.Threading.Tasks;

namespace Belsavio.Pages.Field
{
    class FieldBossView : IDisposable
    {
        GameObject _bossInfoGroup;
        Slider _bossLifeSlider;
        Text _bossTimeText;
        UnityEngine.Material _bossMaterial;
        Transform _objectGroup;
        AssetManager _assetManager;
	    FieldDetailGradeView _grade;
        bool _disposed;

        CancellationTokenSource _updateCts;

        /// <summary>
        /// Image id of the loaded boss prefab. Together with _fieldBossCache it lets
        /// SetFieldBossImage skip a reload when the id has not changed.
        /// </summary>
        int _fieldBossImageId = 0;
        GameObject _fieldBossCache;

        public FieldBossView(GameObject bossInfoGroup, Slider bossLifeSlider, Text bossTimeText, UnityEngine.Material bossMaterial, Transform objectGroup, AssetManager assetManager, FieldDetailGradeView grade)
        {
            _bossInfoGroup = bossInfoGroup;
            _bossLifeSlider = bossLifeSlider;
            _bossTimeText = bossTimeText;
            _bossMaterial = bossMaterial;
            _objectGroup = objectGroup;
            _assetManager = assetManager;
            _grade = grade;
        }

        public FieldDetailFieldBoss Detail
        {
            set
            {
                if (IsDestroyed())
                {
                    return;
                }

                // Cancelling comes before anything else, so the previous countdown is torn down
                // even when this detail turns out to be an object part.
                CancelPrevious();

                if (value.IsObjectPart)
                {
                    Deactivate();
                    return;
                }

                _objectGroup.gameObject.SetActive(true);
                _bossInfoGroup.SetActive(true);

                _updateCts = new CancellationTokenSource();

                var master = value.FieldBoss.FieldBossMaster;

                this.SetFieldBossImage(master.ImageId, value.FieldBoss.Type, this._updateCts.Token);
                _grade.SetGrade(master.Level, value.Relationship);
                // For example, Life 300 of MaxLife 1200 sets the slider to 0.25. The float casts
                // prevent integer division, which would give 0.
                _bossLifeSlider.value = (float)value.FieldBoss.Life / (float)master.MaxLife;

                if (value.ShowsRemainder)
                {
                    // The timer and the token registration share one CompositeDisposable, so
                    // cancelling _updateCts disposes both the timer and the registration.
                    var disposable = new CompositeDisposable();

                    // 毎秒
                    disposable.Add(IntervalUpdater.Start(() =>
                    {
                        if (!IsDestroyed())
                        {
                            _bossTimeText.text = value.RemainderTime.Format();
                        }
                    }, TimeSpan.FromSeconds(1), ErrorHandlingMethod.End, true));
                    disposable.Add(this._updateCts.Token.Register(() =>
                    {
                        disposable.Dispose();
                    }));
                }
            }
        }

        bool IsDestroyed()
        {
            return this._disposed || this._bossInfoGroup == null;
        }

        void CancelPrevious()
        {
            if (_updateCts != null)
            {
                _updateCts.Cancel();
                _updateCts = null;
            }
        }

        void SetFieldBossImage(int imageId, FieldBossType type, CancellationToken ct)
        {
            if (IsDestroyed())
            {
                return;
            }

            // Reuse needs both a matching id and a non-null cached instance.
            if (_fieldBossImageId == imageId && _fieldBossCache != null)
            {
                // 変わらなかったので無視
                return;
            }

            // The old instance is destroyed before the new load starts, so no boss is shown while
            // the new prefab loads.
            if (_fieldBossCache != null)
            {
                GameObject.Destroy(_fieldBossCache);
            }

            // The cache and the id are set only in the success continuation, so both keep their
            // old values until a load completes.
            _objectGroup.gameObject.CreateFieldBossPrefabAsync(_assetManager, imageId, ct)
                .OnSuccess(b =>
                {
                    _fieldBossCache = b;
                    _fieldBossImageId = imageId;
                })
				.FireAndForget();
        }

        public Task KillBossAsync(CancellationToken ct)
        {
            if (IsDestroyed())
            {
                // A destroyed view returns a task that has already failed with
                // TaskCanceledException, instead of a completed task.
                return Task.FromException(new TaskCanceledException());
            }

            // With no loaded prefab there is nothing to animate, so the task completes at once and
            // the view is not deactivated.
            if (_fieldBossCache == null)
            {
                return Task.CompletedTask;
            }
            else
            {
                return this.PlayAnimationTriggerAsync("Dead", ct)
                    .OnSuccess(() => Deactivate());
            }
        }

        public Task TimeoutBossAsync(CancellationToken ct)
        {
            if (IsDestroyed())
            {
                return Task.FromException(new TaskCanceledException());
            }

            if (_fieldBossCache == null)
            {
                return Task.CompletedTask;
            }
            else
            {
                return this.PlayAnimationTriggerAsync("Timeout", ct)
                    .OnSuccess(() => Deactivate());
            }
        }

        Task PlayAnimationTriggerAsync(string triggerName, CancellationToken ct)
        {
            // The coroutine is hosted on the boss instance itself.
            return TaskHelper.StartCoroutine(this.PlayAnimationTriggerIterator(triggerName, ct), this._fieldBossCache);
        }

        IEnumerator PlayAnimationTriggerIterator(string triggerName, CancellationToken ct)
        {
            if (ct.IsCancellationRequested || IsDestroyed() || _fieldBossCache == null)
            {
                yield break;
            }

            var bossAnimator = this._fieldBossCache.GetComponent<Animator>();
            // The trigger counts as present if any parameter name contains triggerName, so "Dead"
            // also matches a longer name. SetTrigger then uses the exact name.
            bool hasTrigger = bossAnimator.parameters.Where(x => x.name.Contains(triggerName)).Any();

            if (!hasTrigger)
            {
                yield break;
            }

            bossAnimator.SetTrigger(triggerName);

            // The wait length comes from the first ParticleSystem, inactive ones included, under a
            // child named like the trigger. Without such a child or particle system, the coroutine
            // ends right after the trigger is set.
            var child = bossAnimator.transform.FindChild(triggerName);
            if (child == null)
            {
                yield break;
            }

            var particles = child.GetComponentsInChildren<ParticleSystem>(true);
            var particle = particles.FirstOrDefault();
            if (particle == null)
            {
                yield break;
            }

            yield return TaskHelper.Delay(particle.duration, bossAnimator);
        }

        /// <summary>
        /// Cancels pending work, hides the boss object and info groups, and destroys the boss
        /// instance.
        /// </summary>
        public void Deactivate()
        {
            if (IsDestroyed())
            {
                return;
            }

            this.CancelPrevious();

            if (_objectGroup == null)
            {
                return;
            }
            _objectGroup.gameObject.SetActive(false);
            _bossInfoGroup.SetActive(false);
            if (_fieldBossCache != null)
            {
                GameObject.Destroy(_fieldBossCache);
            }
        }

        public void Dispose()
        {
            // Nothing is hidden or destroyed here; the method only stops pending work and sets the
            // disposed flag.
            CancelPrevious();
            _disposed = true;
        }
    }
}
