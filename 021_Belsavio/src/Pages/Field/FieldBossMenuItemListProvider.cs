using System;
using System.Collections;
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The field boss dialog's side menu items: the boss's menu (attack settings) dialog model, made
    /// anew each time the items are listed.
    /// </summary>
    public class FieldBossMenuItemListProvider : IEnumerable<object>
    {
        private readonly Func<FieldBoss, FieldBossMenuDialogModel> _menuDialog;
        private readonly FieldBoss _boss;

        public FieldBossMenuItemListProvider(Func<FieldBoss, FieldBossMenuDialogModel> menuDialog, FieldBoss boss)
        {
            _menuDialog = menuDialog;
            _boss = boss;
        }

        public IEnumerator<object> GetEnumerator()
        {
            yield return _menuDialog(_boss);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
