/*
 * Hosts the crafting-history view. Initialization loads the page model and then hands it to the
 * child view. Waiting for the return button is delegated to that view.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    public class SmithyCraftEquipmentHistoryPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private SmithyCraftEquipmentHistoryView _smithyCraftEquipmentHistoryView = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (SmithyCraftEquipmentHistoryPageModel)DataContext;
            // Binding waits for the load, so the view receives a model that has already loaded.
            yield return vm.LoadAsync(ct);
            _smithyCraftEquipmentHistoryView.DataContext = vm;
        }

        public Task AwaitReturn(CancellationToken ct) => _smithyCraftEquipmentHistoryView.AwaitReturn(ct);
    }
}
