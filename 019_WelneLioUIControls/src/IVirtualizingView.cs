/*
 * Declares a view contract whose two methods take an item object with its GameObject view, or the
 * view alone.
 */
using UnityEngine;

namespace WelneLio.UI.Controls
{
    public interface IVirtualizingView
    {
        void EnableItemView(object item, GameObject view);
        void DisableItemView(GameObject view);
    }

}
