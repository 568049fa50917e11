/*
 * A page that passes its DataContext to the status view during initialization, forwards the view's
 * navigation requests to NavigateTo, and delegates AwaitReturn to the view.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
    public class ValiantStatusPage : PageViewBase<MainScene>
    {
        [SerializeField] private ValiantStatusView _valiantStatusView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _valiantStatusView.DataContext = this.DataContext;
            // Kept in Disposables so the forwarding stops when the page disposes them.
            Disposables.Add(_valiantStatusView.NavigatedTo.Subscribe(x => NavigateTo(x)));
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _valiantStatusView.AwaitReturn(ct);
        }
    }
}
