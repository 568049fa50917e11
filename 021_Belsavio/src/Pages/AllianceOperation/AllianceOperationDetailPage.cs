/*
 * Wraps a serialized detail view as a page: on initialization it passes its own data context down
 * to the view. Its await methods forward straight to the view, so a navigator can wait for a
 * return, a forced back, a reinforcement click or the received-rally button.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationDetailPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private AllianceOperationDetailView _view = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _view.DataContext = DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _view.AwaitReturn(ct);
        }

        public Task AwaitForcePageBack(CancellationToken ct)
        {
            return _view.AwaitForcePageBack(ct);
        }

        /// <summary>
        /// The result carries the clicked destination status, which the navigator stores as the
        /// march target.
        /// </summary>
        public Task<DestinationStatus> AwaitSendReinforcementClick(CancellationToken ct)
        {
            return _view.AwaitSendReinforcementClick(ct);
        }

        public Task AwaitReceivedRallyAttackButton(CancellationToken ct)
        {
            return _view.AwaitReceivedRallyAttackButton(ct);
        }
    }
}
