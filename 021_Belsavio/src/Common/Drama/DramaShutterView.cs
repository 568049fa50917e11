/*
 * Drives an on-screen shutter overlay that covers and uncovers the drama scene. It picks a child
 * panel based on the action's ShutterType and returns a Task that completes when that panel's
 * tween ends. Close and open mirror each other: Blink fades the shared CanvasGroup in or out over
 * a centred iris panel, and Wipe slides a panel from x -1920 to 0 on close and from 0 to 1920 on
 * open while the group stays fully visible. Open deactivates the panel again only after its tween
 * succeeds. Fade does nothing here and completes at once.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.Timeline.Unity;
using Belsavio.DataModels;

namespace Belsavio.Common.Drama
{
    /// <summary>
    /// ドラマシーンのIrisShutter
    /// </summary>
    public class DramaShutterView : WelneLio.UI.Controls.CommonView
    {
        /// <summary>
        /// Shared by both panels; Blink animates its alpha, while Wipe only forces it to 1.
        /// </summary>
        [SerializeField]
        private CanvasGroup _canvasGroup;
        [SerializeField]
        private List<RectTransform> _shutters;

        protected override void AwakeInternal()
        {
            // Starts invisible so no shutter shows before the first close.
            this._canvasGroup.alpha = 0;
        }

        public Task CloseShutterAsync(DramaActionCloseShutter action, CancellationToken ct)
        {

            // Unity's overloaded equality makes a destroyed component compare equal to null, so a
            // call that arrives after the view is destroyed completes without touching it.
            if (this == null)
            {
                return Task.CompletedTask;
            }

            // Cancellation is checked only here, before any tween starts.
            if (ct.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            switch (action.ShutterType)
            {
                case ShutterType.Blink:
                    var irisTransform = _shutters[(int)ShutterType.Blink];
                    irisTransform.gameObject.SetActive(true);
                    irisTransform.localPosition = new Vector3(0, 0, 0f);
                    // The panel is activated first because GetComponentsInChildren in SetColor
                    // skips inactive objects by default.
                    if (action.Color != null)
                    {
                        this.SetColor(action.Color, irisTransform);
                    }
                    // Reset to 0 so the fade always runs from fully clear to fully covered, even
                    // if an earlier shutter left the alpha partway.
                    this._canvasGroup.alpha = 0;
                    return this._canvasGroup.FadeAsync(1f, DramaDialogModel.GetDuration(action));
                case ShutterType.Wipe:
                    var slideTransform = _shutters[(int)ShutterType.Wipe];
                    slideTransform.gameObject.SetActive(true);
                    // Places the panel one screen width to the left; the tween then moves it to
                    // anchored position 0,0 so it covers the screen.
                    slideTransform.localPosition = new Vector3(-1920, 0, 0f);
                    if (action.Color != null)
                    {
                        this.SetColor(action.Color, slideTransform);
                    }
                    this._canvasGroup.alpha = 1;
                    return slideTransform.TweenAnchoredPositionAsync(DramaDialogModel.GetDuration(action), new Vector2(0, 0));
                case ShutterType.Fade:
                    return Task.CompletedTask;
            }
            // Reached for any ShutterType value not listed above.
            return Task.CompletedTask;
        }

        public Task OpenShutterAsync(DramaActionOpenShutter action, CancellationToken ct)
        {
            if (this == null)
            {
                return Task.CompletedTask;
            }

            if (ct.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            switch (action.ShutterType)
            {
                case ShutterType.Blink:
                    var irisTransform = _shutters[(int)ShutterType.Blink];
                    irisTransform.gameObject.SetActive(true);
                    irisTransform.localPosition = new Vector3(0, 0, 0f);
                    if (action.Color != null)
                    {
                        this.SetColor(action.Color, irisTransform);
                    }
                    this._canvasGroup.alpha = 1;
                    return this._canvasGroup.FadeAsync(0f, DramaDialogModel.GetDuration(action))
                        .OnSuccess(() =>
                        {
                            // Deactivated only when the fade succeeds; otherwise the panel stays
                            // active.
                            irisTransform.gameObject.SetActive(false);
                        }, this.gameObject);
                case ShutterType.Wipe:
                    var slideTransform = _shutters[(int)ShutterType.Wipe];
                    slideTransform.gameObject.SetActive(true);
                    slideTransform.localPosition = new Vector3(0, 0, 0f);
                    if (action.Color != null)
                    {
                        this.SetColor(action.Color, slideTransform);
                    }
                    this._canvasGroup.alpha = 1;
                    // Slides from centre to x 1920, moving the panel off screen to the right, then
                    // deactivates it.
                    return slideTransform.TweenAnchoredPositionAsync(DramaDialogModel.GetDuration(action), new Vector2(1920, 0))
                        .OnSuccess(() =>
                        {
                            slideTransform.gameObject.SetActive(false);
                        }, this.gameObject);
                case ShutterType.Fade:
                    return Task.CompletedTask;
            }
            return Task.CompletedTask;
        }

        private void SetColor(Belsavio.DataModels.Color color, RectTransform transform)
        {
            // Tints every active Image under the panel, so all parts of the shutter take the
            // action's color.
            foreach (var image in transform.GetComponentsInChildren<Image>())
            {
                image.color = color.ToUnityColor();
            }
        }

    }
}
