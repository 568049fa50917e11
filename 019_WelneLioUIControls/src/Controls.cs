using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view that is clicked by a pointer click on it.
    /// </summary>
    public class CommonTangibleView : CommonView, IPointerClickHandler
    {
        /// <summary>The clicks; no hold is told apart from a click here, so each is short.</summary>
        public IObservable<ViewEventPattern> ShortClick => Click;

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            _Click.OnNext(this);
        }
    }

    /// <summary>
    /// Keeps the vertical scroll position of the scroll rect beside it.
    /// </summary>
    public class ScrollRectManager : MonoBehaviour
    {
        ScrollRect ScrollRect => GetComponent<ScrollRect>() ?? GetComponentInChildren<ScrollRect>();

        public float VerticalNormalizedPosition => ScrollRect != null ? ScrollRect.verticalNormalizedPosition : 1f;

        /// <summary>Moves to the given position; null leaves it where it is.</summary>
        public void SetVerticalNormalizedPosition(float? position)
        {
            if (position.HasValue && ScrollRect != null)
                ScrollRect.verticalNormalizedPosition = position.Value;
        }
    }

    public class DragBehaviour : MonoBehaviour
    {
    }

    public class SortedSelector : MonoBehaviour
    {
    }

    public class UniformGridLayoutGroup : GridLayoutGroup
    {
    }

    public class VirtualizingVerticalLayoutGroup : VerticalLayoutGroup
    {
    }
}

namespace WelneLio.Input
{
    public class SingleTouchInputModule : MonoBehaviour
    {
    }
}
