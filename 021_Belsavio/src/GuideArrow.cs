/*
 * Rotates an arrow graphic to point up or down and lets callers await the next tap or click.
 * AwaitPointerDown stores a pending completion source. Update completes it on the first frame that
 * sees a left mouse press or a first touch entering Began, unless the caller's token cancels it
 * first.
 */
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    public class GuideArrow : CommonView, IComposite, IAssetConsumer
    {
        [SerializeField]
        private CanvasGroup _arrowContainer;

        public void SetDirection(DataModels.ArrowDirection direction)
        {
            // Down and any value without its own case leave the container unrotated; Up turns it
            // 180 degrees about Z.
            switch (direction)
            {
                case DataModels.ArrowDirection.Down:
                default:
                    _arrowContainer.transform.localEulerAngles = new Vector3(0, 0, 0);
                    break;
                case DataModels.ArrowDirection.Up:
                    _arrowContainer.transform.localEulerAngles = new Vector3(0, 0, 180);
                    break;
            }
        }

        private TaskCompletionSource<object> _tcs;
        /// <summary>
        /// Only one wait is tracked: a new call replaces _tcs, and an earlier task that has not
        /// finished is never completed by a tap; only its own token can cancel it.
        /// </summary>
        public Task AwaitPointerDown(CancellationToken ct)
        {
            _tcs = new TaskCompletionSource<object>();
            var tcs = _tcs;
            // The callback captures the local copy, so cancelling an old wait never clears a newer
            // one stored in _tcs.
            ct.Register(() =>
            {
                tcs.TrySetCanceled();
                if (this._tcs == tcs)
                {
                    this._tcs = null;
                }
            });
            return tcs.Task;
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
            {
                if (_tcs != null)
                {
                    _tcs.TrySetResult(null);
                    // Clearing after completion makes one tap finish one wait; later taps do
                    // nothing until AwaitPointerDown is called again.
                    _tcs = null;
                }
            }
        }
    }
}
