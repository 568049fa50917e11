using System;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view that is clicked by a pointer click on it, and held by a press that lasts HoldSeconds or more.
    /// </summary>
    public class CommonTangibleView : CommonView, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        const float HoldSeconds = 0.5f;

        float _pressedAt;
        bool _held;

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            _pressedAt = Time.unscaledTime;
            _held = false;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            _held = Time.unscaledTime - _pressedAt >= HoldSeconds;
            if (_held)
                _Hold.OnNext(this);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsEnabled)
                return;
            _Click.OnNext(this);
            if (!_held)
                _ShortClick.OnNext(this);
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

        public ScrollRect scrollRect => ScrollRect;

        /// <summary>Moves back to the top.</summary>
        public void SetVerticalNormalizedPosition() => SetVerticalNormalizedPosition(1f);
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
