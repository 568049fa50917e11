/*
 * World selection page that fetches the world list through its page model before binding the view.
 * Picking a world ends AwaitRunToEnd with that World, which the navigator turns into a move to the
 * field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Others
{
    public class OthersWorldSelectionPage : PageViewBase<MainScene>
    {
        [SerializeField]
        OthersWorldSelectionView _othersWorldSelectionView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = ((OthersWorldSelectionPageModel)DataContext);
            var t = vm.GetWorlds(ct);
            yield return t;

            _othersWorldSelectionView.DataContext = vm;

            // The colosseum choice does not pass through the navigator's table; it navigates to
            // "ColosseumTeleport" directly. The subscription is kept in Disposables.
            Disposables.Add(_othersWorldSelectionView.ColosseumWorldSelected.Subscribe(_ =>
            {
                NavigateTo(new TaskStateMachine.TransitionKey("ColosseumTeleport"));
            }));
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersWorldSelectionView.AwaitReturn(ct);
        }

        public Task<World> AwaitRunToEnd(CancellationToken ct)
        {
            return _othersWorldSelectionView.AwaitRunToEnd(ct);
        }
    }
}
