/*
 * Shows the title page and collects the player's chosen way to log in. Initialization moves the
 * background content onto the main scene's background canvas, creates a dialog group, starts the
 * main theme and waits for the view. It then creates completion sources that the portable-account
 * dialog and the Facebook login fill, and AwaitClickStartButton races the start button against
 * those sources. The first one to finish becomes the LoginOption. The navigator then calls
 * AwaitLanguageSelection, and Dispose returns the background content to its place.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Models.Login;
using Belsavio.ResourceModel;
using SystemAsync;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;

namespace Belsavio.Pages.Startup
{
    [DataContextType(typeof(StartupTitlePageModel))]
    public partial class StartupTitlePage : PageViewBase<MainScene>, IDisposable, IDataContextType, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        StartupTitleView _startupTitleView;
        [SerializeField]
        BackgroundCanvasContent _backgroundCanvasContent;
        /// <summary>
        /// Each source is completed by a button's asynchronous flow and awaited by the race in
        /// AwaitClickStartButton.
        /// </summary>
        TaskCompletionSource<int> _forceLoginTcs;
        TaskCompletionSource<IPortableAccountDialogResult> _portableAccountLoginTcs;
        TaskCompletionSource<string> _facebookLoginTcs;

        Type IDataContextType.DataContextType => typeof(StartupTitlePageModel);

        public StartupTitlePageModel ViewModel => (StartupTitlePageModel) DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(
                dc =>
                {
                });
        }

        public void Dispose()
        {
            _backgroundCanvasContent.MoveBackFromBackground();
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The background move is skipped when either reference is null; the later steps still
            // run.
            if (_backgroundCanvasContent != null && MainScene != null)
            {
                _backgroundCanvasContent.BackgroundCanvas = MainScene.BackgroundCanvas.transform;
                _backgroundCanvasContent.MoveToBackground();
            }
            this.CreateDialogGroup();
            _startupTitleView.DataContext = ViewModel;
            ((IAudioConsumer)this).Play(MusicNames.MainTheme).FireAndForget();
            yield return _startupTitleView.InitializedTask;
            // The sources are created only after the view is initialized and before the click
            // subscriptions, so a click can never find a missing source.
            _portableAccountLoginTcs = new TaskCompletionSource<IPortableAccountDialogResult>();
            ct.Register(_portableAccountLoginTcs);
            DataContextDisposables.Add(_startupTitleView.PortableAccountButtonClicked.Subscribe(() => ShowPortableAccountDialog().FireAndForget()));
            _facebookLoginTcs = new TaskCompletionSource<string>();
            ct.Register(_facebookLoginTcs);
            DataContextDisposables.Add(_startupTitleView.FacebookLoginButtonClicked.Subscribe(() => GetFacebookAccessToken().FireAndForget()));
        }

        Task GetFacebookAccessToken()
        {
            return ((IComposite)this).GetDataBagValue<FacebookController>()
                .LoginAsync(NavigationToken)
                .OnSuccess(r =>
                {
                    // A failed Facebook login only shows the error and leaves the source pending,
                    // so the player can try again. TrySetResult ignores any success after the
                    // first.
                    if (r.IsFaulted)
                        DialogExtensions.GetDialogGroup(this).ShowConfirmationMessageAsync(r.ErrorMessage).FireAndForget();
                    else _facebookLoginTcs.TrySetResult(r.AccessToken);
                });
        }
        Task<int> AwaitForceLogin(CancellationToken ct)
        {
            return ct.ToTask<int>();
        }

        Task<IPortableAccountDialogResult> AwaitPortableAccountLogin(CancellationToken ct)
        {
            return _portableAccountLoginTcs.Task;
        }

        Task<string> AwaitFacebookLogin(CancellationToken ct)
        {
            return _facebookLoginTcs.Task;
        }

        internal Task<LoginOption> AwaitClickStartButton()
        {
            var torvatraAccount = ((IComposite)this).GetDataBagValue<TorvatraAccount>();
            // The source derived from NavigationToken is passed to First, which awaits all four
            // candidates, so whichever finishes first determines the login option.
            return NavigationToken.ToCancellationTokenSourceOneWay().First(
                ct => _startupTitleView.AwaitClickStartButton(ct).OnSuccess(() => new LoginOption(torvatraAccount)),
                ct => AwaitForceLogin(ct).OnSuccess(r => new LoginOption(r)),
                ct => AwaitPortableAccountLogin(ct).OnSuccess(r =>
                {
                    // A chosen account logs in with that account, a history entry logs in with its
                    // login token, and any other result type throws ArgumentException.
                    if (r is PortableAccountDialogResultAccount a) return new LoginOption(a.Account, torvatraAccount);
                    if (r is PortableAccountDialogResultHistory h) return new LoginOption(h.History.LoginToken, torvatraAccount);
                    throw new ArgumentException(r.GetType().ToString());
                }),
                ct => AwaitFacebookLogin(ct).OnSuccess(accessToken => new LoginOption(new Belsavio.DataModels.SocialAccount(Belsavio.DataModels.SocialType.Facebook, accessToken)))
            );
        }

        Task ShowPortableAccountDialog()
        {
            var model = ((IComposite)this).GetDataBagValue<DialogModelFactory>().CreatePortableAccount(PortableAccountDialogModel.PortableAccountDialogType.Login);
            return DialogExtensions.GetDialogGroup(this).ShowModalResultDialogAsync<IPortableAccountDialogResult>(model, NavigationToken).OnSuccess(SetPortableAccountLogin);
        }

        /// <summary>
        /// Asks for the language until the player has picked one.
        /// </summary>
        internal Task AwaitLanguageSelection()
        {
            // Returns at once when a language is already recorded, so the dialog appears only
            // while none has been chosen.
            if (I2LocalizationExtensions.HasI2LanguageName)
                return Task.CompletedTask;
            var model = ((IComposite)this).GetDataBagValue<DialogModelFactory>().CreateStartupLanguageSelection();
            return DialogExtensions.GetDialogGroup(this).ShowModalResultDialogAsync<string>(model, NavigationToken).OnSuccess(LanguageChanged);
        }

        void SetPortableAccountLogin(IPortableAccountDialogResult r)
        {
            // A null result, as from a dismissed dialog, is ignored, so the race in
            // AwaitClickStartButton keeps waiting.
            if (r != null)
                _portableAccountLoginTcs.TrySetResult(r);
        }

        static void LanguageChanged(string languageCode)
        {
            // A null code changes nothing and leaves HasI2LanguageName unset, so the next call
            // asks again.
            if (languageCode != null)
            {
                I2LocalizationExtensions.ChangeCurrentLanguage(languageCode);
                I2LocalizationExtensions.HasI2LanguageName = true;
            }
        }
    }
}
