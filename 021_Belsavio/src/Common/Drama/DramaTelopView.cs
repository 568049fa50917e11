/*
 * Plays a drama caption. It loads the action's image, fades it in, starts its Animator, and waits
 * for both the reveal animation and the action's duration before fading out. The whole sequence
 * runs as a coroutine that AwaitExit exposes as a Task.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using System.Reactive.Linq;

namespace Belsavio.Common.Drama
{

    /// <summary>
    /// ドラマのテロップ
    /// </summary>
    public class DramaTelopView : WelneLio.UI.Controls.CommonView, IComposite, IAssetConsumer
    {
        [SerializeField]
        private CanvasGroup _telopCanvasGroup;
        [SerializeField]
        private Animator _telopAnimator;
        [SerializeField]
        private Image _telopImage;

        /// <summary>
        /// Assigned in StartInternal, so AwaitExit must not run before Start.
        /// </summary>
        private ObservableStateMachineTrigger _stateMachineTrigger;

        protected override void StartInternal()
        {
            base.StartInternal();
            this._stateMachineTrigger = this._telopAnimator.GetBehaviour<ObservableStateMachineTrigger>();
        }


        public Task AwaitExit(DramaActionTelop action, CancellationToken ct)
        {
            // The returned Task tracks the coroutine below.
            return WelneLio.TaskHelper.StartCoroutine(TelopActionIterator(action.ImageId, DramaDialogModel.GetDuration(action), ct));
        }

        private IEnumerator TelopActionIterator(int imageId, float duration, CancellationToken ct)
        {
            yield return this._telopImage.SetDramaTelopSpriteAsync(this.GetAssetManager(), imageId, ct);
            // Fades in over a fixed 0.2 seconds before the animation starts.
            yield return this._telopCanvasGroup.FadeAsync(1f, duration: 0.2f, ct: ct);

            this._telopAnimator.SetTrigger("Start");

            Task<ObservableStateMachineTrigger.OnStateInfo> animatorTask =
                this._stateMachineTrigger.OnStateExitAsObservable()
                    .Where(x => x.StateInfo.IsName("Reveal"))
                    .ToFirstTask(ct);
            // Duration is in seconds; 2.5 becomes 2500 ms, and the int cast drops any fraction of
            // a millisecond.
            Task durationTask = Task.Delay((int)(duration * 1000), ct);

            // Waits for whichever finishes last, so a short duration still lets the Reveal state
            // finish, and a short animation still holds for the full duration.
            yield return Task.WhenAll(animatorTask, durationTask);

            // This fade is not yielded, so the coroutine and the returned Task end as the fade-out
            // begins rather than after it finishes.
            this._telopCanvasGroup.FadeAsync(0f, duration: 0.2f, ct: ct);
        }


    }
}
