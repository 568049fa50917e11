/*
 * Plays one-shot cell effects and keeps a set of persistent cell effects on display. A one-shot
 * effect loads a field effect prefab named after the CellEffectorType member and plays a sound. It
 * then starts two timers from the same moment: one invokes the caller's callback and the other
 * destroys the prefab. Persistent effects are content models in a dictionary inventory whose
 * observable view feeds _effectsControl. The Set methods add a model or remove it by the model
 * class's UniqueId, and ClearEffects empties the whole set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.ComponentModel.Inventories;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    /// <summary>フィールドセルのエフェクト再生を行うコントローラ</summary>
    class CellEffector
    {
        readonly GameObject _effectGroup;
        readonly IAudioConsumer _audio;
        readonly ItemsControl _effectsControl;
        readonly AssetManager _assetManager;
        /// <summary>
        /// Persistent effect models, keyed so that each Set method can remove an entry through the
        /// model class's static UniqueId.
        /// </summary>
        readonly DictionaryInventory<ICellEffectContentModel> _effectContentModels;

        public CellEffector(GameObject effectGroup, IAudioConsumer audio,
            ItemsControl effectsControl, AssetManager assetManager)
        {
            _effectGroup = effectGroup;
            _audio = audio;
            _effectsControl = effectsControl;
            _assetManager = assetManager;

            this._effectContentModels = new DictionaryInventory<ICellEffectContentModel>(true);
            // The binding is made once here, and the class never sets ItemsSource again. Only Add,
            // Remove and Clear on the inventory change what the control shows.
            _effectsControl.ItemsSource = this._effectContentModels.AsObservableCollection<ICellEffectContentModel>();
        }

        private Task PlayAsync(CellEffectorType type, SoundEffectNames seName, int timeToDestroy, int timeToCallback,
            Action callback, CancellationToken ct)
        {
            // Runs the iterator as a coroutine wrapped in a Task, with no host GameObject passed.
            return TaskHelper.StartCoroutine(this.PlayIterator(type, seName, timeToDestroy, timeToCallback, callback, ct), (GameObject)null);
        }

        private System.Collections.IEnumerator PlayIterator(CellEffectorType type, SoundEffectNames seName, int timeToDestroy, int timeToCallback,
            Action callback, CancellationToken ct)
        {
            // The prefab is looked up by the enum member's name; for example,
            // CellEffectorType.WarpIn loads "WarpIn".
            var loadTask = _effectGroup.CreateFieldEffectPrefabAsync(_assetManager, type.ToString(), WorldType.Normal, ct);
            yield return loadTask;
            
            var prefab = loadTask.Result;
            // If the load yields no prefab, the coroutine ends with no sound and no callback, so a
            // caller cannot count on the callback being invoked.
            if (prefab == null)
            {
                yield break;
            }

            _audio.Play(seName);

            // The callback and destruction timers both start after the sound. For TeleportInAsync
            // the callback fires at 3000 ms and the prefab is destroyed at 4000 ms.
            var t1 = Task.Delay(timeToCallback, ct)
                .OnSuccess(() => callback(), _effectGroup);

            var t2 = Task.Delay(timeToDestroy, ct).Then(_ =>
            {
                UnityEngine.Object.Destroy(prefab);
            }, _effectGroup);

            // The task from PlayAsync completes only after both timers have finished.
            yield return Task.WhenAll(t1, t2);
        }

        public Task TeleportInAsync(Action callback, CancellationToken ct)
        {
            return this.PlayAsync(CellEffectorType.WarpIn, SoundEffectNames.TeleportEnd,
                4000,
                3000, callback, ct);
        }

        public Task TeleportOutAsync(Action callback, CancellationToken ct)
        {
            return this.PlayAsync(CellEffectorType.WarpOut, SoundEffectNames.TeleportStart,
                3000,
                2340, callback, ct);
        }

        /// <summary>
        /// Uses the same effect, sound and timings as TeleportOutAsync: callback at 2340 ms,
        /// destruction at 3000 ms.
        /// </summary>
        public Task LostFieldBossAsync(Action callback, CancellationToken ct)
        {
            return this.PlayAsync(CellEffectorType.WarpOut, SoundEffectNames.TeleportStart,
                3000,
                2340, callback, ct);
        }

        public void SetBarrier(bool showBarrier)
        {
            if (showBarrier)
            {
                this._effectContentModels.Add(new BarrierEffectContentModel());
            }
            else
            {
                this._effectContentModels.Remove(BarrierEffectContentModel.UniqueId);
            }
        }
        
        /// <summary>
        /// Victory shows smoke and removes fire, and defeat does the reverse, so the two never
        /// remain together. A null postwar removes both.
        /// </summary>
        public void SetPostWar(JobPostwar postwar)
        {
            if (postwar != null)
            {
                if (postwar.IsVictory)
                {
                    this._effectContentModels.Add(new SmokeEffectContentModel());
                    this._effectContentModels.Remove(FireEffectContentModel.UniqueId);
                }
                else
                {
                    this._effectContentModels.Add(new FireEffectContentModel());
                    this._effectContentModels.Remove(SmokeEffectContentModel.UniqueId);
                }
            }
            else
            {
                this._effectContentModels.Remove(FireEffectContentModel.UniqueId);
                this._effectContentModels.Remove(SmokeEffectContentModel.UniqueId);
            }
        }

        public void SetHeroCapturing(bool hasCapturedHero)
        {
            if (hasCapturedHero)
            {
                this._effectContentModels.Add(new HeroCapturingEffectContentModel());
            }
            else
            {
                this._effectContentModels.Remove(HeroCapturingEffectContentModel.UniqueId);
            }
        }

        /// <summary>
        /// Removes every persistent effect at once, including barrier, smoke, fire and
        /// hero-capturing entries.
        /// </summary>
        public void ClearEffects()
        {
            this._effectContentModels.Clear();
        }

        public enum CellEffectorType
        {
            WarpIn,
            WarpOut
        }
    }
}
