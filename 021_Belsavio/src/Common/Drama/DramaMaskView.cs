/*
 * Drives a full-screen overlay that darkens the screen and cuts a rectangular hole around a target
 * element, optionally pointing an arrow at it. FadeColorAsync tints and fades the overlay in.
 * AwaitShowArrow asks DramaArrow for targets and scrolls a list so an item target is visible. It
 * then cuts the hole with ClipMask and either waits for a tap on the clip-area button or places an
 * arrow without waiting. The per-view material instance holds the hole settings, and Clear resets
 * them and hides the clip area after a tap and on each mask initialization.
 */
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Material = UnityEngine.Material;

namespace Belsavio.Common.Drama
{
    public class DramaMaskView : CommonView, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        Image _maskImage;

        [SerializeField]
        RectTransform _clipAreaTransform;

        [SerializeField]
        CommonTangible _clipAreaButton;
        [SerializeField]
        Material _maskMaterial;
        [SerializeField]
        CanvasGroup _maskCanvasGroup;

        DramaArrow _dramaArrow;
        DramaArrow DramaArrow
        {
            // Created on first access and reused for every later arrow call on this view.
            get { return _dramaArrow ?? (_dramaArrow = new DramaArrow(this.GetAssetManager())); }
        }


        protected override void AwakeInternal()
        {
            // A material copy, so the shader properties set by ClipMask and Clear affect only this
            // image and not the shared asset.
            _maskImage.material = new Material(_maskMaterial);
            // Starts invisible; FadeColorAsync fades the group up to full opacity.
            _maskCanvasGroup.alpha = 0;
            InitializeMaskImage();
        }

        public Task FadeColorAsync(Color color, float duration, System.Threading.CancellationToken ct)
        {
            // Unity's overloaded equality makes a destroyed view compare equal to null, so nothing
            // is touched after destruction.
            if (this == null)
            {
                return Task.CompletedTask;
            }
            _maskImage.color = color;
            // Resets any earlier hole so the fade starts over an uncut overlay.
            InitializeMaskImage();
            return _maskCanvasGroup.FadeAsync(1, duration);
        }

        private void InitializeMaskImage()
        {
            if (!_maskImage.gameObject.activeInHierarchy)
            {
                _maskImage.gameObject.SetActive(true);
            }
            Clear();
        }

        public Task AwaitHideArrow(DramaActionHideArrow hideArrow, System.Threading.CancellationToken ct)
        {
            this.DramaArrow.HideArrow();
            return Task.CompletedTask;
        }

        public Task AwaitShowArrow(DramaActionShowArrow showArrow, Transform dramaDialogParent, System.Threading.CancellationToken ct, System.Threading.CancellationToken navigationToken)
        {
            if (ct.IsCancellationRequested)
                return Task.CompletedTask;

            return TaskHelper.StartCoroutine(AwaitArrowIterator(showArrow, dramaDialogParent, ct, navigationToken));
        }

        IEnumerator AwaitArrowIterator(DramaActionShowArrow showArrow, Transform dramaDialogParent, System.Threading.CancellationToken ct, System.Threading.CancellationToken navigationToken)
        {
            // The coroutine waits on this search; a cancelled token afterwards ends it before any
            // result is read.
            var findTargets = this.DramaArrow.FindArrowTargetAsync(showArrow,ct);
            yield return findTargets;

            if (ct.IsCancellationRequested)
                yield break;

            // A search that did not finish or returned null ends the step silently.
            if (!findTargets.IsCompleted || findTargets.Result == null)
            {
                yield break;
            }
            else if (findTargets.Result.Count() == 0)
            {
                // An empty result shows a warning only for building focus, and the text depends on
                // IsCreate. The warning is not awaited, and other focus types end with no message.
                if( showArrow.Focus.Discriminator == DramaFocusType.Building)
                {
                    var isCreate = ((DramaFocusBuilding)showArrow.Focus).IsCreate;
                    string message;
                    if (isCreate == true)
                    {
                        message = ScriptLocalization.TermDefinition_DramaMaskView.NoPlaceToConstructDestroyBuildingToFreeUpConstructablePlace;
                    }
                    else
                    {
                        message = ScriptLocalization.TermDefinition_DramaMaskView.CouldNotFindTargetBuildingPleaseContructBuilding;
                    }

                    this.GetDialogGroup().ShowWarningMessageAsync(message);
                }
                yield break;
            }
            else
            {
                // Only the first target is used, and list scrolling finishes before the hole is
                // positioned, so the offset position reflects the scrolled layout.
                var target = findTargets.Result.First();
                yield return PlacedBetweenListView( showArrow.Focus, target.transform);

                Vector2 pos = this.DramaArrow.GetOffsetPosition(target.transform);
                Vector2 size = target.GetComponent<RectTransform>().rect.size;
                // Pads the target by 20 and enforces at least 80 per side: 50x30 becomes 80x80,
                // and 100x60 becomes 120x80.
                size = new Vector2(Mathf.Max(size.x + 20, 80), Mathf.Max(size.y + 20, 80));

                // The hole is cut only when Mask is set. Its offset also shifts pos, which the
                // non-tap branch passes on to CreateArrow.
                if (showArrow.Mask != null)
                {
                    if (showArrow.Mask.Offset != null)
                    {
                        pos += showArrow.Mask.Offset.ToVector2();
                    }
                    _clipAreaTransform.gameObject.SetActive(true);
                    this.ClipMask(pos, size);
                }


                // A missing AwaitTap counts as true.
                if (showArrow.AwaitTap ?? true)
                {
                    var targetButton = target.GetComponent<CommonButton>();
                    // The tap plays the target button's sound, or Nil when the target has no
                    // CommonButton.
                    var buttonSound = targetButton != null ? targetButton.Sound : SoundEffectNames.Nil;
                    var dir = showArrow.Direction ?? ArrowDirection.Left;
                    var offset = (showArrow.Focus.Offset ?? new Position(0, 0)).ToVector3();

                    // Links the clip-area button to the target until the first click disposes the
                    // handle.
                    var handle = CommonView.Subscribe(_clipAreaButton, target);

                    // The arrow is built on the clip-area button. Only after it succeeds is the
                    // button shown and its first click awaited, so the step completes on that tap.
                    yield return this.DramaArrow.CreateArrowAsync(_clipAreaButton.gameObject, dir, offset, ct).OnSuccessWithTask(x =>
                    {
                        _clipAreaButton.gameObject.SetActive(true);

                        return _clipAreaButton.Click.ToFirstTask(ct, false).Then(_ =>
                        {
                            handle.Dispose();
                            // The view may be destroyed while waiting for the click; the handle is
                            // still disposed first.
                            if (this == null)
                            {
                                return;
                            }
                            this.Play(buttonSound, EnsembleMode.Interrupt);
                            if (x != null)
                            {
                                AsyncFrameworkElement.Destroy(x.gameObject);
                            }
                            _clipAreaButton.gameObject.SetActive(false);

                            // Removes the hole and hides the clip area, ending the highlight.
                            Clear();
                        });
                    });
                }
                else
                {
                    // Without a tap wait, the arrow is placed under the dialog parent at pos, and
                    // the hole stays until something calls Clear.
                    yield return this.DramaArrow.CreateArrow(dramaDialogParent, pos, showArrow, navigationToken);
                }
            }
        }

        private Task PlacedBetweenListView(DramaFocus focus, Transform target)
        {
            // Only item focus inside a ListView whose parent has a ScrollRect is scrolled; every
            // other case completes at once.
            if(focus.Discriminator == DramaFocusType.Item)
            {
                var list = target.parent.GetComponent<ListView>();
                if(list != null)
                {
                    var scroll = list.transform.parent.GetComponent<ScrollRect>();
                    if (scroll != null)
                    {
                        var content = list.GetComponent<RectTransform>();
                        int constraintCount;
                        var height = GetContentHeight(content, out constraintCount);
                        float scrollHeight = scroll.GetComponent<RectTransform>().rect.height;
                        int index = 0;
                        foreach (Transform t in content.transform)
                        {
                            if (t == target)
                                break;
                            index++;
                        }
                        var pos = content.anchoredPosition;
                        var maxY = content.sizeDelta.y - scrollHeight;
                        // When the content fits inside the viewport, pos keeps its current value
                        // and the tween does not move it.
                        if (maxY > 0)
                        {
                            // Centres the target's row in the viewport, then clamps. With scroll
                            // 600, row 100, 3 columns and index 13, the row is 4, so -250+400
                            // gives 150. Index 7 gives row 2, -50, which is clamped to 0.
                            pos.y = -((scrollHeight - height) / 2) + (height * (index / constraintCount));
                            if (pos.y < 0) pos.y = 0;
                            if (pos.y > maxY) pos.y = maxY;
                        }
                        // Tweens over 0.4 seconds from the current position to the computed one.
                        return content.TweenAnchoredPositionAsync(0.4f, content.anchoredPosition, pos, WelneLio.Timeline.EasingMode.EaseInOut);
                    }
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns one row's height together with the items per row. A grid gives cell height plus
        /// spacing and its constraint count. Otherwise the first child's height is used with one
        /// item per row.
        /// </summary>
        static float GetContentHeight(RectTransform rtr, out int constraintCount)
        {
            constraintCount = 1;

            var grid = rtr.GetComponent<GridLayoutGroup>();
            if (grid != null)
            {
                constraintCount = grid.constraintCount;
                return grid.cellSize.y + grid.spacing.y;
            }

            var c = rtr.GetChild(0);
            if (c != null)
            {
                return c.GetComponent<RectTransform>().sizeDelta.y;
            }
            return 0;
        }

        /// <summary>
        /// Takes center and size in pixels relative to the screen centre and converts the rect to
        /// 0..1 screen fractions for the shader.
        /// </summary>
        public void ClipMask(Vector2 center, Vector2 size)
        {
            var screenSize = this.GetDataBagValue<Pages.IScreenSetting>().ScreenSize;

            Vector4 clipRect = new Vector4(center.x - size.x * 0.5f, center.y - size.y * 0.5f, center.x + size.x * 0.5f, center.y + size.y * 0.5f);

            // On a 1080-wide screen, a hole at x 0 with width 80 gives x = 500/1080 ≈ 0.463 and z
            // = 580/1080 ≈ 0.537.
            clipRect.x = (clipRect.x + screenSize.x * 0.5f) * (1f / screenSize.x);
            clipRect.z = (clipRect.z + screenSize.x * 0.5f) * (1f / screenSize.x);
            clipRect.y = (clipRect.y + screenSize.y * 0.5f) * (1f / screenSize.y);
            clipRect.w = (clipRect.w + screenSize.y * 0.5f) * (1f / screenSize.y);

            _maskImage.material.SetVector("_ClipMaskRect", clipRect);
            _maskImage.material.SetFloat("_Round", 0.01f);
            _maskImage.material.SetFloat("_BlurSize", 0.0f);
            // The aspect ratio is passed along with the rect.
            _maskImage.material.SetFloat("_AspectRatio", screenSize.x / screenSize.y);

            // The clip-area rect is laid over the same pixels as the hole, so it is the part the
            // tap-wait branch listens on.
            _clipAreaTransform.transform.localPosition = center;
            _clipAreaTransform.sizeDelta = new Vector2(size.x, size.y);
            _clipAreaTransform.gameObject.SetActive(true);
        }

        public void Clear()
        {
            // Clear also runs from AwakeInternal and after a click, so it returns quietly once the
            // image is destroyed.
            if (_maskImage == null)
            {
                return;
            }
            // Zeroing the rect, rounding and blur undoes what ClipMask set.
            _maskImage.material.SetVector("_ClipMaskRect", Vector4.zero);
            _maskImage.material.SetFloat("_Round", 0f);
            _maskImage.material.SetFloat("_BlurSize", 0f);
            _clipAreaTransform.gameObject.SetActive(false);
        }
    }
}
