/*
 * Hosts the consumable inventory view. It takes a ConsumableGroupModel as data context, gives the
 * view a new inventory view model during initialization, and exposes the view's awaitable exit
 * events for the navigator's transitions.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Field;
using WelneLio.UI.Controls;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using UnityEngine;

namespace Belsavio.Pages.Consumable
{
    /// <summary>
    /// アイテム画面.
    /// </summary>
    public class ConsumableInventoryPage : CustomPageBase
    {
        ConsumableGroupModel _data;

        [SerializeField]
        ConsumableInventoryView _itemConsumableView;

        protected override void OnDataContextChanged()
        {
            // InitializeIterator depends on this cast having run, so the group model must be
            // assigned before initialization.
            _data = (ConsumableGroupModel)DataContext;
        }

        protected override CommonView View => _itemConsumableView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Initialization completes in one step; the list starts on the Combat group.
            _itemConsumableView.DataContext = _data.CreateItemConsumable(ct);
            yield break;
        }


        #region for Navigation
        /// <summary>
        /// Each Await method forwards to the view and completes when the matching exit happens
        /// there.
        /// </summary>
        public Task AwaitGoToField(CancellationToken ct)
        {
            return _itemConsumableView.AwaitGoToField(ct);
        }

        public Task AwaitTransmigrate(CancellationToken ct)
        {
            return _itemConsumableView.AwaitTransmigrate(ct);
        }
        public Task AwaitReturn(CancellationToken ct)
        {
            return _itemConsumableView.AwaitReturn(ct);
        }

        #endregion for Navigation
    }
}
