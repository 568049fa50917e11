/*
 * Main Others menu page that binds its view and reports which button was pressed. AwaitButton runs
 * a coroutine that turns a button press into an OthersState, which the navigator maps to the next
 * screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using LibMrs;
using Belsavio.DataModels;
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
    public class OthersPage : PageViewBase<MainScene>,
        IAssetConsumer, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        OthersView _othersView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _othersView.DataContext = DataContext;

            yield break;
        }

        public Task<OthersState> AwaitButton(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<OthersState>(c => AwaitButtonIterator(c, ct));
        }

        /// <summary>
        /// Each pass waits for one press from the view. A faulted wait is dropped and the loop
        /// waits again, so only a press without an exception produces a result.
        /// </summary>
        IEnumerator AwaitButtonIterator(Action<OthersState> setResult, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                // click button
                var t = _othersView.AwaitButton(ct);
                yield return t;

                if (t.Exception == null)
                {
                    setResult(t.Result);
                    yield break;
                }
            }
            // The loop ends without a result only when ct is cancelled, so this line always throws
            // OperationCanceledException.
            ct.ThrowIfCancellationRequested();
        }
    }
}
