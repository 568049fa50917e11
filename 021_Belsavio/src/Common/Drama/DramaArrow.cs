/*
 * Creates guide arrows for drama steps and finds the views they should point at.
 * FindArrowTargetAsync runs a coroutine that makes up to ten passes, asking the current city or
 * field page, or the scene's focusable views, for a target. It hands the list to its callback once
 * something is found or the passes run out. GetOffsetPosition and GetRelativePosition turn a
 * target's transform into a position by adding local positions up the parent chain. CreateArrow
 * loads and places the arrow and destroys it when its pointer wait ends. _arrowCts keeps only the
 * latest arrow's wait, so HideArrow cancels that one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using UnityEngine;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages;
using WelneLio;
using WelneLio.Support.Unity;
using Belsavio.Pages.City;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;

namespace Belsavio.Common.Drama
{
    /// <summary>矢印オブジェクト作成</summary>
    public class DramaArrow
    {
        AssetManager _assetManager;
        /// <summary>矢印用CancelToken</summary>
        CancellationTokenSource _arrowCts;

        public DramaArrow(AssetManager assetManager)
        {
            _assetManager = assetManager;
        }

        /// <summary>GuideArrowをロードし、ゲームオブジェクト化したタスクを返す</summary>
        public Task<GuideArrow> CreateArrowAsync(GameObject parent, ArrowDirection dir, Vector2 offset, CancellationToken ct)
        {
            // The arrow is built only after the prefab load succeeds, and the returned task
            // carries the new GuideArrow.
            return _assetManager.GetGuideArrowAsync().OnSuccess((prefab) =>
            {
                var arrow = prefab.Create<GuideArrow>(parent);

                arrow.SetDirection(dir);
                arrow.transform.localPosition = offset;

                // Cancelling ct destroys the arrow. If ct is already cancelled, .NET runs the
                // callback at once, so the arrow is destroyed right away. The null checks cover an
                // object Unity has already destroyed.
                ct.Register(() =>
                {
                    if (arrow != null && arrow.gameObject != null)
                    {
                        GameObject.Destroy(arrow.gameObject);
                    }
                });

                // Direction Hide still creates the arrow but keeps it inactive, so callers always
                // get a GuideArrow back.
                if (dir == ArrowDirection.Hide)
                {
                    arrow.gameObject.SetActive(false);
                }

                return arrow;
            });
        }


        /// <summary>矢印を表示するViewを探す。どれもなければ空を返す</summary>
        public Task<IEnumerable<CommonView>> FindArrowTargetAsync(DramaActionShowArrow d, CancellationToken ct)
        {
            // Only d.Focus is used, and the iterator passes its list to the callback given here.
            return TaskHelper.StartCoroutine<IEnumerable<CommonView>>(
                (callback) => FindArrowTargetIterator(d.Focus, callback, ct)
            );
        }
        IEnumerator FindArrowTargetIterator(DramaFocus d, System.Action<IEnumerable<CommonView>> callback, CancellationToken ct)
        {
            var arrowTargets = new List<CommonView>();
            // The limit is counted in passes, not frames. A pass that awaits a focus task can take
            // longer than one frame.
            const int WAIT_FRAMES = 10;

            // The loop counts down from 10 to 1. Cancellation stops further passes, but the
            // callback below still runs with whatever was found, possibly nothing.
            for (int i = WAIT_FRAMES; 0 < i && !ct.IsCancellationRequested; i--)
            {
                // An unknown focus type adds nothing, so the loop just uses up its passes.
                switch (d.Discriminator)
                {
                    case DramaFocusType.Building:
                        var t = (DramaFocusBuilding)d;
                        var cityPage = MainScene.Current.GroupNavigator.CurrentPage as CityPage;
                        // This break and the ones below leave only the switch, not the for loop,
                        // so the lookup is tried again on the next pass.
                        if (cityPage == null) break;
                        var cityView = cityPage.GetComponentInChildren<CityView>();
                        if (cityView == null) break;
                        var action = cityView.FocusBuildingAsync(t.MasterId, t.IsCreate, ct);
                        // Yielding the task makes the coroutine wait until the building focus
                        // finishes before it reads Result.
                        yield return action;

                        var ui = action.Result;
                        if (ui == null)
                        {
                            break;
                        }

                        var hitButton = ui.GetHitAreaButton();
                        if (hitButton != null)
                        {
                            arrowTargets.Add(hitButton);
                        }
                        // After a hit, the coroutine pauses for 10 ms on ct before the loop checks
                        // arrowTargets.
                        yield return Task.Delay(10, ct);
                        break;
                    case DramaFocusType.UI:
                        var u = (DramaFocusUI)d;
                        // Each pass scans every active CommonView in the scene and keeps those
                        // that implement IDramaFocusUI.
                        var focusableList = Object.FindObjectsOfType<CommonView>().OfType<IDramaFocusUI>();
                        if (focusableList != null)
                        {
                            var uiLists = focusableList.Where(x => x.Name == u.UIName).OfType<CommonView>();
                            // Several views may share the UI name, and GetArrowObject picks one of
                            // them.
                            if (uiLists.Any())
                            {
                                arrowTargets.Add(GetArrowObject(uiLists.ToArray()));
                            }
                        }
                        break;
                    case DramaFocusType.FieldResource:
                        var h = (DramaFocusFieldResource)d;
                        var fieldPage = MainScene.Current.GroupNavigator.CurrentPage as FieldPage;
                        if (fieldPage == null) break;
                        var fieldView = fieldPage.DramaView;
                        // Field resources and bosses are looked up through the field page's
                        // DramaView instead of by a scene scan.
                        var r = fieldView.LookAtResourceAsync(h.Resource);
                        yield return r;
                        var fieldUi = r.Result;
                        if (fieldUi == null)
                        {
                            break;
                        }
                        arrowTargets.Add(fieldUi);
                        yield return Task.Delay(10, ct);
                        break;
                    case DramaFocusType.FieldBoss:
                        var f = (DramaFocusFieldBoss)d;
                        var fieldPage1 = MainScene.Current.GroupNavigator.CurrentPage as FieldPage;
                        if (fieldPage1 == null) break;
                        var fieldView1 = fieldPage1.DramaView;
                        var b = fieldView1.LookAtFieldBossAsync(f.Level);
                        yield return b;
                        var fieldUi1 = b.Result;
                        if (fieldUi1 == null)
                        {
                            break;
                        }
                        arrowTargets.Add(fieldUi1);
                        yield return Task.Delay(10, ct);
                        break;
                }

                // The first pass that finds a target ends the search. Otherwise the coroutine
                // waits one frame and tries again.
                if (arrowTargets.Any())
                {
                    break;
                }
                yield return null;
            }

            // This is reached on success, when the passes run out, or on cancellation.
            callback(arrowTargets);
        }



        CommonView GetArrowObject(CommonView[] views)
        {
            // Views are sorted by negated world y, truncated to int, so the highest view comes
            // first. For example, y values 120.4 and 80 give keys -120 and -80, so the view at
            // 120.4 wins. OrderBy is stable, so views with equal keys keep their scan order.
            return views.OrderBy(x => (int)(-x.transform.position.y)).First();
        }

        public Vector2 GetOffsetPosition(Transform target)
        {
            // The walk goes from target up through its parents and stops at the first object
            // carrying MainScene, which is included, or at the root.
            var transformList = new List<GameObject>();

            var current = target;
            while (current != null)
            {
                transformList.Add(current.gameObject);

                // メインコンポーネントが見つかったら break
                var mainScene = current.gameObject.GetComponent<MainScene>();
                if (mainScene != null) break;
                current = current.parent;
            }

            transformList.Reverse();

            var position = Vector3.zero;
            foreach (var tf in transformList.ToArray())
            {
                var itf = tf.transform;
                var p = itf.localPosition;

                // Only the target itself gets a correction: the offset from its pivot to its rect
                // centre, turned by its local rotation. For example, sizeDelta (200,100) with
                // pivot (0,0) adds (100,50). For parents, only their local positions are added.
                if (itf == target)
                {
                    Vector3 currentPosition = Vector3.zero;

                    // RectTransform を取得
                    var rt = tf.GetComponent<RectTransform>();
                    if (rt != null)
                    {
                        currentPosition.x += rt.sizeDelta.x * (0.5f - rt.pivot.x);
                        currentPosition.y += rt.sizeDelta.y * (0.5f - rt.pivot.y);
                    }

                    position += itf.localRotation * currentPosition + p;
                }
                else
                {
                    position += p;
                }
            }

            // The z part is dropped when the Vector3 is returned as a Vector2.
            return position;
        }


        public Vector2 GetRelativePosition(Transform target)
        {
            // Unlike GetOffsetPosition, this walk does not stop at MainScene and adds every local
            // position up to the root.
            var tf = target;
            Vector3 pos = Vector3.zero;
            while (tf != null)
            {
                var p = tf.localPosition;
                pos += p;
                tf = tf.parent;
            }

            // スケールを除算する
            pos.x /= target.lossyScale.x;
            // For example, a sum of (300,150) with lossyScale (2,2) gives (150,75). A zero scale
            // axis gives an infinite or NaN result.
            pos.y /= target.lossyScale.y;
            return pos;
        }


        /// <summary>矢印を表示する</summary>
        public Task CreateArrow(Transform parent, Vector2 position, DramaActionShowArrow showArrow, CancellationToken navigationToken)
        {
            // With no direction the arrow points Left, and with no focus offset it sits at
            // position unchanged.
            var direction = showArrow.Direction ?? ArrowDirection.Left;
            var offset = (showArrow.Focus.Offset ?? new Position(0, 0)).ToVector2();

            // position plus the focus offset becomes the arrow's local position under parent, and
            // cancelling navigationToken destroys it.
            var arrow = CreateArrowAsync(parent.gameObject, direction, position + offset, navigationToken);
            arrow.Fire((x) =>
            {
                // If the load failed or gave no arrow, there is nothing to wait on.
                if (x.Exception != null || x.Result == null) return;
                // GetArrowCt first cancels the previous arrow's wait, so only the newest arrow is
                // tied to _arrowCts. When this wait ends, the arrow is destroyed.
                x.Result.AwaitPointerDown(GetArrowCt(navigationToken)).Fire(_ =>
                {
                    GameObject.Destroy(x.Result.gameObject);
                });
            });

            // The returned task finishes when the arrow is created, not when it is pressed.
            return arrow;
        }

        internal void HideArrow()
        {
            if (_arrowCts != null)
            {
                _arrowCts.Cancel();
            }
            // Clearing the field makes a second HideArrow call do nothing.
            _arrowCts = null;
        }

        CancellationToken GetArrowCt(CancellationToken ct)
        {
            HideArrow();
            // The new source is kept so that the next GetArrowCt or HideArrow call can cancel it.
            _arrowCts = ct.ToCancellationTokenSourceOneWay();
            return _arrowCts.Token;
        }
    }
}
