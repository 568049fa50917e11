/*
 * Base for NPC views in the city: it places the character, keeps a separate overlay group in step
 * with it, forwards button clicks, and plays reaction and disappear animations as tasks. The
 * lifecycle overrides move, show, hide and destroy the overlay group along with this view, and
 * they are sealed so subclasses cannot skip that. ReactionTask holds the current reaction so that
 * repeated ReactAsync calls share one animation. StartReactionLoop can substitute a token-driven
 * task until its disposable is disposed.
 */
namespace Belsavio.Pages.City
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public abstract class CityNpcContentBase : CityOrderableObject
    {
        /// <summary>
        /// Member names are used as Animator trigger and state names through ToString, so they must
        /// match the animator controllers.
        /// </summary>
        public enum AnimationTriggerType
        {
            Left,
            Right,
            Up,
            Down,
            Reaction,
            Disappear,
        }

        /// <summary>
        /// Not serialized here; DisappearAsync does nothing while it is null.
        /// </summary>
        protected Animator _animator;

        [SerializeField]
        protected RectTransform _characterGroup;

        [SerializeField]
        protected RectTransform _overlayGroup;

        [SerializeField]
        private Button _button;

        [SerializeField]
        protected Belsavio.ContentControl _messageContentControl;

        [SerializeField]
        private List<Animator> _baseAnimators;

        protected CityNpcContentBase()
        {
        }

        public Vector2 Position
        {
            get { return this.transform.localPosition; }
        }

        protected int Order { get; set; }

        protected sealed override void AwakeInternal()
        {
            base.AwakeInternal();
            // Starting with a completed task lets the first ReactAsync call start a reaction.
            this.ReactionTask = Task.CompletedTask;
        }

        protected sealed override void StartInternal()
        {
            base.StartInternal();

            this.Disposables.Add(this._button.OnClickAsObservable().Subscribe(_ =>
            {
                this._Click.OnNext(this);
            }));
        }

        protected void UpdatePosition(Vector2 pos)
        {
            this.transform.localPosition = pos;
            this._overlayGroup.localPosition = pos;
        }

        protected sealed override void OnDestroyInternal()
        {
            base.OnDestroyInternal();

            if (this._overlayGroup != null)
            {
                Destroy(this._overlayGroup.gameObject);
            }
        }

        protected sealed override void OnEnableInternal()
        {
            base.OnEnableInternal();

            if (this._overlayGroup != null)
            {
                this._overlayGroup.gameObject.SetActive(true);
            }
        }

        protected sealed override void OnDisableInternal()
        {
            base.OnDisableInternal();

            if (this._overlayGroup != null)
            {
                this._overlayGroup.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Adds half a step so the NPC sorts between Order and Order + 1 in the CityOrderableObject
        /// weighting.
        /// </summary>
        protected override float FixedOrder
        {
            get { return this.Order + .5f; }
        }

        protected Task ReactionTask { get; private set; }


        internal Task ReactAsync(CancellationToken ct)
        {
            return this.ReactAsyncInternal(ct);
        }

        /// <summary>
        /// While the returned disposable is alive, ReactionTask is the task made from the token,
        /// and ReactAsync returns that task instead of starting an animation for as long as it is
        /// not completed. Disposing the subscription cancels the token.
        /// </summary>
        internal IDisposable StartReactionLoop()
        {
            var cts = new CancellationTokenSource();

            var subscription = Disposable.Create(() => cts.Cancel());

            this.ReactionTask = cts.Token.ToTask();

            return subscription;
        }

        /// <summary>
        /// Returns the pending task when there is one, so overlapping calls do not retrigger the
        /// animation.
        /// </summary>
        private Task ReactAsyncInternal(CancellationToken ct)
        {
            if (!this.ReactionTask.IsCompleted)
            {
                return this.ReactionTask;
            }

            this.ReactionTask = TaskHelper.StartCoroutine(
                this.ReactIterator(ct));

            return this.ReactionTask;
        }

        /// <summary>
        /// Fires the Reaction trigger on every base animator, then waits for the first exit from a
        /// state named Reaction on any of them, passing ct along.
        /// </summary>
        private IEnumerator ReactIterator(CancellationToken ct)
        {
            var triggerName = AnimationTriggerType.Reaction.ToString();

            this._baseAnimators.ForEach(x =>
            {
                x.SetTrigger(triggerName);
            });
            var triggers = this._baseAnimators.Select(x => x.GetBehaviour<ObservableStateMachineTrigger>());

            yield return triggers.Select(t =>
               t.OnStateExitAsObservable()
               .Where(x => x.StateInfo.IsName(triggerName))).Merge().ToFirstTask(ct, false);
        }

        /// <summary>
        /// The overlay is hidden before the Disappear trigger fires. The task finishes on the first
        /// exit from a state named Disappear, or at once when the animator or the overlay is
        /// missing.
        /// </summary>
        internal Task DisappearAsync(CancellationToken ct)
        {
            if (this._animator == null || this._overlayGroup == null)
            {
                return Task.CompletedTask;
            }

            this._overlayGroup.gameObject.SetActive(false);

            var triggerName = AnimationTriggerType.Disappear.ToString();

            this._animator.SetTrigger(triggerName);

            var triggers = this._animator.GetBehaviours<ObservableStateMachineTrigger>();

            return triggers.Select(t =>
                  t.OnStateExitAsObservable()
                  .Where(x => x.StateInfo.IsName(triggerName))).Merge().ToFirstTask(ct, false);
        }

        /// <summary>
        /// A null id clears the message view's data context; otherwise the view gets a new model
        /// holding the id.
        /// </summary>
        protected void UpdateMessageMark(int? messageIconImageId)
        {
            if (messageIconImageId != null)
            {
                this._messageContentControl.DataContext = new CityNpcMessageContentModel(messageIconImageId);
            }
            else
            {
                this._messageContentControl.DataContext = null;
            }
        }
    }
}
