/*
 * Hosts the chest inventory view. It takes a TreasureBoxGroupModel as its data context and gives
 * the view a new view model during initialization. It also lets navigation wait on the view's back
 * button.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using UnityEngine;

namespace Belsavio.Pages.TreasureBox
{
    public class TreasureBoxInventoryPage : CustomPageBase,
        IDialogUser
    {
        private TreasureBoxGroupModel _data;

        [SerializeField]
        private TreasureBoxInventoryView _treasureBoxInventoryView;

        protected override void OnDataContextChanged()
        {
            // This is a direct cast, so a data context of any other non-null type throws
            // InvalidCastException here.
            _data = (TreasureBoxGroupModel)DataContext;
        }

        protected override CommonView View
        {
            get
            {
                return _treasureBoxInventoryView;
            }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Uses the _data set by OnDataContextChanged. If the data context was never set, _data
            // is null and this line throws.
            _treasureBoxInventoryView.DataContext = _data.CreateTreasureBoxInventoryViewModel();
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _treasureBoxInventoryView.AwaitReturn(ct);
        }
    }
}
