/*
 * Page that loads the push notification settings before showing them, waits for the return button,
 * and saves on disposal. InitializeIterator assigns the view's DataContext only after LoadSettings
 * finishes, so the view's first SetData sees loaded values. DisposeAsync saves through that same
 * model.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using SystemAsync;
using TaskNavigation.Behaviours;
using UnityEngine;

namespace Belsavio.Pages.Others
{
    public class OthersPushNotificationSettingPage : PageViewBase<MainScene>, SystemAsync.IAsyncDisposable
    {
        [SerializeField]
        private OthersPushNotificationSettingView _othersPushNotificationSettingView;

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var vm = (OthersPushNotificationSettingPageModel)DataContext;
            var t = vm.LoadSettings();
            yield return t;
            _othersPushNotificationSettingView.DataContext = vm;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _othersPushNotificationSettingView.AwaitReturn(ct);
        }

        public Task DisposeAsync()
        {
            return _othersPushNotificationSettingView.ViewModel.SaveSettings();
        }
    }
}
