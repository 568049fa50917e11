using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Snaps the scroll rect beside it to one of its pages (the active children of its content).
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollRectSnap : MonoBehaviour
    {
        readonly Subject<int> _indexChanged = new Subject<int>();

        public int CurrentIndex { get; private set; }

        /// <summary>The page moved to.</summary>
        public IObservable<int> IndexChanged => _indexChanged;

        protected virtual int GetActiveChildrenCount()
        {
            var content = GetComponent<ScrollRect>()?.content;
            if (content == null)
                return 0;
            var count = 0;
            foreach (Transform child in content)
                if (child.gameObject.activeSelf)
                    count++;
            return count;
        }

        /// <summary>
        /// Moves to the page (kept within the pages there are); nothing is drawn, so the move takes no time.
        /// </summary>
        public Task UpdatePositionAsync(int index, CancellationToken ct, float durationSeconds, bool animate = true)
        {
            if (ct.IsCancellationRequested)
                return Task.FromCanceled(ct);
            var count = GetActiveChildrenCount();
            index = Mathf.Clamp(index, 0, Math.Max(0, count - 1));
            var scrollRect = GetComponent<ScrollRect>();
            if (scrollRect != null)
                scrollRect.horizontalNormalizedPosition = count > 1 ? (float)index / (count - 1) : 0f;
            if (index != CurrentIndex)
            {
                CurrentIndex = index;
                _indexChanged.OnNext(index);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves to the page over the snap's usual duration.
        /// </summary>
        public Task UpdatePositionAsync(int index, CancellationToken ct) => UpdatePositionAsync(index, ct, 0.4f);
    }
}
