/*
 * System gift page that waits for its page model's LoadAsync to finish before giving the model to
 * the view. AwaitReturn forwards the view's return wait, which the navigator maps to PageBack.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.RtsClient;
using LibMrs;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;

using UniRx;
using UnityEngine;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using Belsavio.Platforms;

namespace Belsavio.Pages.Others
{
    public class OthersSystemGiftPage : PageViewBase<MainScene>
    {
        [SerializeField]
        OthersSystemGiftView _othersSystemGiftView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (OthersSystemGiftPageModel)DataContext;
            var t = vm.LoadAsync(ct);
            yield return t;
            // Binding after the load means the view never sees the model before its data has been
            // fetched.
            _othersSystemGiftView.DataContext = vm;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersSystemGiftView.AwaitReturn(ct);
        }
    }
}
