/*
 * Selection page that hands its DataContext, the selection page model, straight to its list view.
 * It forwards that view's return and item-click events for the navigator to await, with the
 * clicked material as the result.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialSelectionPage : PageViewBase<MainScene>
    {
        [SerializeField]
        private SmithyCombineMaterialSelectionView _materialsSelectionView = null;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _materialsSelectionView.DataContext = DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _materialsSelectionView.AwaitReturn(ct);
        }

        public Task<DataModels.Material> AwaitItemClicked(CancellationToken ct)
        {
            return _materialsSelectionView.AwaitItemClick(ct);
        }
    }
}
