/*
 * A page component that hands its DataContext to the serialized selection view during
 * initialization. It forwards the view's awaitable Return, Selected and Search actions to the
 * navigator. On Dispose, it copies the view's position into the view model.
 */
#pragma warning disable 1591
namespace Belsavio.Pages.Equipment
{
    using System;
    using System.Collections;
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using TaskNavigation.Behaviours;
    using UnityEngine;

    public class EquipmentSelectionPage : PageViewBase<MainScene>, IDisposable
    {
        [SerializeField] EquipmentSelectionView _equipmentSelectionView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _equipmentSelectionView.DataContext = DataContext;

            yield break;
        }

        public Task AwaitReturn(CancellationToken ct) => _equipmentSelectionView.AwaitReturn(ct);
        public Task<Equipment> AwaitSelected(CancellationToken ct) => _equipmentSelectionView.AwaitSelected(ct);
        public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct) => _equipmentSelectionView.AwaitSearch(ct);

        public void Dispose()
        {
            var viewModel = _equipmentSelectionView.ViewModel;
            // The view model can be null, for example if DataContext was never set or is of
            // another type, so the position is only saved when a view model exists.
            if (viewModel != null)
            {
                viewModel.ViewPosition = _equipmentSelectionView.ViewPosition;
            }
        }
    }
}
