using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;

namespace Belsavio.Pages
{
    /// <summary>
    /// Makes the scene's dialog groups and keeps the dialogs they show; the front dialog is the latest shown of the
    /// highest order. externallyClosed (the device's back key) closes the front dialog when it allows it.
    /// </summary>
    public class DialogManager
    {
        readonly List<KeyValuePair<int, DialogBase>> _showing = new List<KeyValuePair<int, DialogBase>>();

        /// <param name="options">Callers pass null; nothing reads it.</param>
        public DialogManager(IObservable<Null> externallyClosed, object options)
        {
            externallyClosed?.Subscribe(_ =>
            {
                if (IsShowing && CanCloseExternally) Front.Close();
            });
        }

        public bool IsShowing
        {
            get { return _showing.Count > 0; }
        }

        public bool CanCloseExternally
        {
            get { return IsShowing && Front.CanCloseExternally; }
        }

        DialogBase Front
        {
            get { return _showing.Last(x => x.Key == _showing.Max(y => y.Key)).Value; }
        }

        /// <summary>
        /// A group showing on panel; tapFeverPanel is the panel of the TAP FEVER mode, which nothing turns on.
        /// </summary>
        public DialogGroup Create(GameObject panel, GameObject tapFeverPanel, CancellationToken ct, int order)
        {
            var group = new DialogGroup(panel, ct);
            group.DialogShowing.Subscribe(d => _showing.Add(new KeyValuePair<int, DialogBase>(order, d)));
            group.DialogClosed.Subscribe(d => _showing.RemoveAll(x => x.Value == d));
            return group;
        }
    }
}
