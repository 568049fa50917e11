using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;
using UnityEngine;

namespace Belsavio.Controls
{
    /// <summary>
    /// The side navigation menu of a view (on the view's GameObject, sharing its data bag): a menu added
    /// to it shows the dialogs of its items one after another on the view's dialog group.
    /// </summary>
    public class SideNavigationMenu : MonoBehaviour, IDialogUser
    {
        /// <summary>
        /// Completes when the dialog of the last item is closed; cancelling ct closes the open one.
        /// </summary>
        public async Task AddMenu(SideNavigationMenuSettings settings, CancellationToken ct)
        {
            foreach (var item in settings.Items)
            {
                await this.GetDialogGroup().ShowDialogAsync(item, ct);
            }
        }
    }

    /// <summary>
    /// A side navigation menu's items: the dialog models that its item list provider lists.
    /// </summary>
    public class SideNavigationMenuSettings
    {
        public SideNavigationMenuSettings(IEnumerable<object> itemListProvider)
        {
            Items = itemListProvider;
        }

        public IEnumerable<object> Items { get; private set; }
    }
}
