/*
 * Game option page that binds its page model to the view and waits for the model to load settings
 * before initialization ends. Settings are then saved on two paths: each pause or quit event from
 * the data bag's ISuspend, and asynchronous disposal. Both paths go through SaveSettingsAsync with
 * no cancellation, using the view's ViewModel and the SocialController from the data bag. The
 * other methods forward view waits that the navigator maps to preload, back, or startup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.RtsClient;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;

using UniRx;
using UnityEngine;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine.UI;
using Belsavio.Platforms;
using GeneratedCommon.Tasks;
using SystemAsync;

namespace Belsavio.Pages.Others
{
    public class OthersGameOptionPage : PageViewBase<MainScene>, IComposite,
        SystemAsync.IAsyncDisposable
    {
        [SerializeField]
        OthersGameOptionView _othersGameOptionView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (OthersGameOptionPageModel)DataContext;
            _othersGameOptionView.DataContext = vm;
            // Loading completes before the coroutine ends, so the view is bound before settings
            // arrive but saves cannot start before this point.
            yield return vm.LoadSettingsAsync(ct);

            // latePause
            // ※ここではSocialControllerが解放される可能性があるためCancelTokenは使用しない
            var suspendDispose = this.GetDataBagValue<ISuspend>().PausedOrQuitted
                .Subscribe(_ => SaveSettingsAsync(CancellationToken.None).FireAndForget());

            // Releasing the subscription with the navigation token stops pause or quit events from
            // saving after this page has left navigation.
            NavigationToken.Register(() =>
            {
                suspendDispose.Dispose();
            });
        }

        public Task AwaitAssetLoad(CancellationToken ct)
        {
            return _othersGameOptionView.AwaitAssetLoad(ct);
        }

        internal Task AwaitChangeLanguageAndLogout(CancellationToken ct)
        {
            return _othersGameOptionView.AwaitChangeLanguageAndLogout(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersGameOptionView.AwaitReturn(ct);
        }

        /// <summary>
        /// トークンが発行された後、非同期で破棄されるタイミングで実行されるメソッド
        /// </summary>
        /// <remarks>
        /// ※ここではVMで更新した共通設定を保存する処理を行う</remarks>
        public Task DisposeAsync()
        {
            return SaveSettingsAsync(CancellationToken.None);
        }

        /// <summary>
        /// The settings object comes from the view's ViewModel rather than from the local model
        /// cast in initialization.
        /// </summary>
        private Task SaveSettingsAsync(CancellationToken ct)
        {
            return _othersGameOptionView.ViewModel
                .SaveSettingsAsync(this.GetDataBagValue<SocialController>(), ct);
        }
    }
}
