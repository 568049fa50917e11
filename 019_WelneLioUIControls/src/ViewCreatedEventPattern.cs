using System;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    public class ViewCreatedEventArgs : EventArgs
    {
        public ViewCreatedEventArgs(GameObject view)
        {
            View = view;
        }

        public GameObject View { get; }
    }

    /// <summary>
    /// An items control made the view of an item: the control as sender and the view.
    /// </summary>
    public class ViewCreatedEventPattern : BindingTarget.EventPattern<ViewCreatedEventArgs>
    {
        public ViewCreatedEventPattern(object sender, GameObject view) : base(sender, new ViewCreatedEventArgs(view)) { }
    }
}
