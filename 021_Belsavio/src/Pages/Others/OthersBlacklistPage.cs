/*
 * Blacklist page that hands its data context straight to the serialized view during
 * initialization. It offers the view's return wait, which the navigator maps to going back a page.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.RtsClient;
using Belsavio.Dialog;
using WelneLio.UI.Controls;
using UnityEngine;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using Belsavio.Platforms;

namespace Belsavio.Pages.Others
{
    public class OthersBlacklistPage : PageViewBase<MainScene>
    {
        [SerializeField]
        OthersBlacklistView _othersBlacklistView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The context is passed through without a cast, so the view receives whatever model
            // the navigator supplied for this state.
            _othersBlacklistView.DataContext = DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersBlacklistView.AwaitReturn(ct);
        }
    }
}
