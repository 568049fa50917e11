/*
 * Reports the snap item count as the size of the child grid list's ItemsSource.
 */
using WelneLio.UI.Controls;
using UnityEngine;

[RequireComponent (typeof (UnityEngine.UI.ScrollRect))]
public class VirtualizingScrollRectSnap : ScrollRectSnap
{
    protected override int GetActiveChildrenCount()
    {
        var virtualizingList = GetComponentInChildren<VirtualizingGridListView> ();
        // With no such list in the children, the count is zero.
        if (virtualizingList == null) {
            return 0;
        }
        return ((System.Collections.ICollection)virtualizingList.ItemsSource).Count;
    }
}
