/*
 * Declares item contracts exposing a RectTransform and owning view; the list variant adds an index
 * and a layout element.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelneLio.UI.Controls
{
    public interface IVirtualizingItem
    {
        RectTransform RectTransform { get; }
        IVirtualizingView Owner { get; }
    }

    public interface IVirtualizingListItem : IVirtualizingItem
    {
        int Index { get; }
        ILayoutElement LayoutElement { get; }
    }
}
