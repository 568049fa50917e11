/*
 * Drives the client start-up and login flow and tracks whether the player is logged in. AwaitLogin
 * builds a Channel whose body, RunAsync, runs a numbered state machine. It goes from tap-to-start
 * (or the transmigration start) through server setup, policy and permission prompts, registration,
 * preloading and the login itself. Each step exchanges StartupProgress messages with a listener.
 * The login token lives in the shared ILoginState, and _option chooses how the server login call
 * is made. ResessionAsync and LoginAfterWorldTeleport log in again later through the same
 * LoginAsync retry path.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models.Login.Progress;
using System.Reactive;
using WelneLio.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskInteraction;
using TaskStateMachine;

namespace Belsavio.Models
{
	public class LoginModel
	{
		public class ForceLogoutException : Exception
		{
			public ForceLogoutException()
			{

			}
		}

		/// <summary>
		/// Passed to every Masters.LoadAllAsync call, both during start-up and when masters are
		/// reloaded after an UpdateMaster error.
		/// </summary>
		const int MasterLoadConcurrencyLimit = 4;

		ResourceModel _resourceModel = new ResourceModel();
		public ResourceModel ResourceModel => _resourceModel;

		Belsavio.DataModels.ILoginApi LoginApi { get; }
		Belsavio.DataModels.IUpdateApi UpdateApi { get; }
		CacheMasterRepository Masters { get; }
		SyncRepository Repository { get; }
		GameConfig Config { get; }
		ApplicationInfo AppInfo { get; }
		DataModels.GetGameSettingResponse _gameSettings;

		enum LoginState
		{
			LoggedOut,
			LoggingIn,
			LoggedIn
		}

		LoginState _loginState;

		public bool IsLoggedIn => _loginState == LoginState.LoggedIn;

		Action<GetLoginDataResponse> _onLoggedIn;
		Action _onLoggingOut;

		ILoginState _state;
		ITrackingIdManager _tracking;
		ILoginHistoryModel _loginHistory;

		Subject<bool> _loadingStateChanged;

		Belsavio.DataModels.MasterVersion MasterVersion => _gameSettings.MasterVersion;

		Subject<Unit> _masterReloaded = new Subject<Unit>();

		/// <summary>
		/// Cancelled by CancelIfLoggingIn, so Logout can stop a running AwaitLogin. It is null
		/// whenever no login has been started, or after a cancel.
		/// </summary>
		CancellationTokenSource _cts;
		LoginOption _option;
		Belsavio.DataModels.PortableAccount _lastPortableAccount = null;
		/// <summary>
		/// The force-logout id the server returned on the last successful login. LogoutInternal
		/// clears it, so the mismatch check in LoginAsyncInternal only acts on re-logins within one
		/// session.
		/// </summary>
		long? _lastForceLogoutId = null;

		TorvatraAccount TorvatraAccount => _option?.TorvatraAccount;
		int? TorvatraViewerId => TorvatraAccount?.ViewerId;
		string TorvatraOnetimeToken => TorvatraAccount?.OnetimeToken;

		WelneLio.Storage.IStorage Storage { get; }
		OpeningProgress OpeningProgress { get; }
		public string LoginToken => _state.LoginToken;
		public Belsavio.DataModels.User LatestLoginUser => _state.LatestLoginUser;

		// state と onLoggedIn は ICurrentModule経由で取得
		internal LoginModel(
			ILoginState state,
			ITrackingIdManager tracking,
			Belsavio.DataModels.ILoginApi loginApi,
			Belsavio.DataModels.IUpdateApi updateApi,
			Belsavio.DataModels.CacheMasterRepository masters,
			Belsavio.DataModels.SyncRepository syncRepository,
			GameConfig config,
			ApplicationInfo appInfo,
			WelneLio.Storage.IStorage storage,
			ILoginHistoryModel loginHistory,
			Action<GetLoginDataResponse> onLoggedIn,
			Action onLoggingOut,
			Subject<bool> loadingStateChanged
		)
		{
			_state = state;
			_tracking = tracking;
			LoginApi = loginApi;
			UpdateApi = updateApi;
			Masters = masters;
			Repository = syncRepository;
			Config = config;
			AppInfo = appInfo;
			_onLoggedIn = onLoggedIn;
			_onLoggingOut = onLoggingOut;
			_loginHistory = loginHistory;

			OpeningProgress = new OpeningProgress(storage, _state);
			Storage = storage;
			_loadingStateChanged = loadingStateChanged;
		}

		Channel<StartupProgress> CreateChannel(SynchronizationContext synchronizationContext, bool stopOnError)
		{
			return new Channel<StartupProgress>(
				(c, ct) => RunAsync(synchronizationContext, stopOnError, c, ct)
			);
		}

		public async Task AwaitLogin(
			CancellationToken ct,
			SynchronizationContext synchronizationContext,
			Listener<StartupProgress> manualListener = null,
			bool stopOnError = false
		)
		{
			// A second call while logging in or logged in does nothing. Otherwise any earlier
			// run's token source is cancelled before a new one is made.
			if (_loginState != LoginState.LoggedOut) return;
			CancelIfLoggingIn();
			_cts = new CancellationTokenSource();

			var channel = CreateChannel(synchronizationContext, stopOnError);
			if (manualListener == null)
			{
				// Without a listener, the user policy is accepted automatically so the flow can
				// proceed unattended.
				channel.AddHandler<UserPolicyConfirm>(x => x.Response = true);
			}
			else
			{
				channel.AddManualListener(manualListener);
			}
			// Either the caller's token or _cts (through Logout) can stop the channel run.
			var linkedCancel = ct.Merge(_cts.Token);
			var task = channel.ExecuteAsync(linkedCancel.Token);
			await task;
			linkedCancel.Cancel();
		}

		public void Logout(bool cancelLoginTask = true)
		{
			if(cancelLoginTask)
				CancelIfLoggingIn();
			LogoutInternal();
		}

		void LogoutInternal()
		{
			// The logging-out callback fires only on a real state change, so repeated calls are
			// harmless. The force-logout id is cleared in every case.
			if (_loginState != LoginState.LoggedOut)
			{
				_onLoggingOut?.Invoke();
				_loginState = LoginState.LoggedOut;
			}
			_lastForceLogoutId = null;
		}

		void CancelIfLoggingIn()
		{
			if (_cts != null)
				_cts.Cancel();
			_cts = null;
		}

		public void DeleteLoginToken()
		{
			// A History login deletes the token it was started with; any other option deletes the
			// token currently stored in the state.
			_loginHistory.DeleteLoginTokenAndWrite(_option?.Type == LoginOption.LoginType.History ? _option.LoginToken : _state.LoginToken);
			OpeningProgress.DeleteStorageAll();
			_state.DeleteLoginToken();
		}

		internal void UpdateLoginToken(string loginToken)
		{
			_state.LoginToken = loginToken;
		}



		// NOTE: ログアウトしても消えない。生涯IDが変わる。
		public void DeleteTrackingId()
		{
			_tracking.DeleteTrackingId();
		}

		Task RunAsync(SynchronizationContext synchronizationContext, bool stopOnError, Channel<StartupProgress> channel, CancellationToken ct)
		{
			var sm = new StateMachine();
			// Each step returns the id of the next step, or is given a fixed one. For example, a
			// Normal first run goes 1 → 2 → 5 → 6 → 8 → 7. A returning player skips 6. Step 7
			// returns 0 once login succeeds.
			sm.Add(1, ct0 => TapToStartAsync(channel, ct0), 2);
			sm.Add(9, ct0 => TransmigrateStartAsync(channel, ct0), 2);
			sm.Add(2, ct0 => InitializeApiAsync(channel, ct0));
			sm.Add(8, ct0 => PreloadAsync(channel, ct));
			sm.Add(5, ct0 => Task.FromResult(GetLoginState()));
			sm.Add(6, ct0 => OpeningAsync(channel, ct));
			sm.Add(7, ct0 => LoginAsync(channel, ct));
			// When stopOnError is false, a failed step sends the flow back to tap-to-start at 1.
			sm.StateAfterError = stopOnError ? (int?)null : 1; 			// Nullの時は Interruptされる
			// Reports the error to the listener, then logs out without cancelling, because the run
			// that raised it is still in progress.
			sm.OnError = error => channel.SendAsync(new ErrorRaised(error)).Then(_ => { Logout(false); });


			// A transmigrator who has not yet chosen a hero starts at 9 and skips the Start
			// prompt.
			var firstLogin = Repository.IsTransmigrator.Item && Repository.FirstValiantTemplateId.Item == 0;
			return sm.RunAsync(ct, firstLogin ? 9 : 1, 0, synchronizationContext);
		}
		async Task TapToStartAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			Masters.ClearMemory();
			var start = new Start();
			await channel.SendAsync(start);
			// A null response from the listener falls back to a default option built from the
			// current platform account.
			_option = start.Response ?? new LoginOption(TorvatraAccount);
		}
		Task TransmigrateStartAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			Masters.ClearMemory();
			_option = new LoginOption(TorvatraAccount);
			OpeningProgress.State = OpeningProgress.OpeningState.TransmigrateDrama;
			// Sets LoggedOut directly, so the logging-out callback is not invoked here.
			_loginState = LoginState.LoggedOut;
			return Task.CompletedTask;
		}

		int GetLoginState()
		{
			var option = _option.Type;
			switch (option)
			{
				case LoginOption.LoginType.PortableAccount:
					return 8;
				case LoginOption.LoginType.SocialAccount:
					return 8;
				case LoginOption.LoginType.History:
					return 8;
				case LoginOption.LoginType.Force:
					return 8;
				case LoginOption.LoginType.Normal:
				default:
					// Only a Normal login with no stored token goes through registration (6).
					// Every other case goes to preloading (8).
					return IsFirst ? 6 : 8;
			}
		}


		/// <summary>
		/// Only null counts as first. An empty string does not, although the policy check in
		/// InitializeApiAsync treats empty as missing.
		/// </summary>
		bool IsFirst => _state.LoginToken == null;


		async Task<int> InitializeApiAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			string token = null;
			// Only Normal and History logins send a token with the server-URL request; other types
			// send null.
			if (_option.Type == LoginOption.LoginType.Normal)
			{
				token = _state.LoginToken;
			}
			else if (_option.Type == LoginOption.LoginType.History)
			{
				token = _option.LoginToken;
			}
			// Force logins skip the server-URL request entirely.
			if (_option.Type != LoginOption.LoginType.Force)
			{
				await LoginApi.GetServerUrlAsync(Config.ClientVersion, AppInfo.ClientPlatform, token, _option.PortableAccount, _option.SocialAccount, AppInfo.LanguageCode());
			}

			// ユーザーポリシー確認
			if (string.IsNullOrEmpty(_state.LoginToken) && _option.Type == LoginOption.LoginType.Normal)
			{
				if (!await PolicyAsync(channel, () => { }))
				{
					// A declined policy returns to tap-to-start.
					return 1;
				}
			}

			var first = IsFirst;
			var requestPermissions = await RequestPermissionsAsync(channel, ct);
			// The token was null before the prompt but set during the permission exchange, so a
			// restored login is being used. The flow restarts at tap-to-start to log in with it.
			if (requestPermissions && first && !string.IsNullOrEmpty(_state.LoginToken))
			{
				return 1;
			}

			var cts = new CancellationTokenSource();

			// The second action reads MasterVersion from _gameSettings, which only the first
			// action sets. It therefore depends on the first completing before it starts.
			var parallel = new AsyncAction[]
				{
					ct_ => GetGameSettingsAndResolveResouceModelAsync(ct_),
					ct_ => Masters.LoadAllAsync(MasterVersion, MasterLoadConcurrencyLimit, ct_)
				}
				.SequentialWhenAll(cts.Token);

			_loadingStateChanged.OnNext(true);

			try
			{
				await parallel;
			}
			finally
			{
				// Emitted in finally, so loading is reported as finished even when fetching
				// settings or masters throws.
				_loadingStateChanged.OnNext(false);
			}

			cts.Cancel();

			return 5;
		}

		async Task GetGameSettingsAndResolveResouceModelAsync(CancellationToken ct)
		{
			// Also used to reload masters and during resessions. It replaces _gameSettings, which
			// MasterVersion reads.
			_gameSettings = await LoginApi.GetGameSettingAsync(Config.AssetVersion, Config.ResourceTarget, AppInfo.LanguageCode(), ct);

			_resourceModel.Resolve(
				_gameSettings.AssetRootUrl,
				_gameSettings.Resources,
				_gameSettings.ResourcesUpdateTime
			);
		}

		async Task<bool> PolicyAsync(Channel<StartupProgress> channel, Action onCanceled)
		{
			// ユーザーポリシー取得
			var policies = await LoginApi.GetUserPolicyAsync(AppInfo.LanguageCode());
			var userPolicyConfirm = new UserPolicyConfirm(policies.UserPolicy);
			await channel.SendAsync(userPolicyConfirm);

			// An acceptance is sent to the server only when a login token already exists. On a
			// first run it returns true without any server call, and registration follows.
			if (userPolicyConfirm.Response && _state.LoginToken != null)
			{
				await LoginApi.AcceptUserPolicyAsync();
			}
			else
			{
				if (!userPolicyConfirm.Response)
				{
					// The caller's cancel action runs before Dissent is sent. The method then
					// returns false.
					onCanceled();
					await channel.SendAsync(new Dissent());
				}
			}
			return userPolicyConfirm.Response;
		}

		async Task<bool> RequestPermissionsAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			var first = IsFirst;
			var requestPermissions = new RequestPermissions();
			await channel.SendAsync(requestPermissions);

			if (requestPermissions.Response && first && !string.IsNullOrEmpty(_state.LoginToken))
			{
				// RestoreLogin is sent and the history is reloaded only in the case that makes
				// InitializeApiAsync restart the flow.
				await channel.SendAsync(new RestoreLogin());
				((LoginHistoryModel)_loginHistory).Read();
			}
			return requestPermissions.Response;
		}

		async Task<int> PreloadAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			// The opening drama is preloaded until the opening is marked End, which LoginAsync
			// does after each successful login.
			if (OpeningProgress.State != OpeningProgress.OpeningState.End)
			{
				await channel.SendAsync(new Preload(Preload.PreloadType.OpeningDrama, true));
			}
			return 7;
		}

		async Task<int> OpeningAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			var res = await LoginApi.RegisterUserAsync(
				AppInfo.LanguageCode(),
				AppInfo.ClientPlatform,
				_tracking.GetTrackingId(),
				AppInfo.Manufacturer
			);
			// The new token makes IsFirst false from here on, so later runs skip registration.
			_state.LoginToken = res.LoginToken;
			await channel.SendAsync(new OpeningStarted());
			return 8;
		}

		async Task<int> LoginAsync(Channel<StartupProgress> channel, CancellationToken ct)
		{
			// A prior session is ended first, which also clears the force-logout id; the running
			// login is left uncancelled.
			if (_loginState != LoginState.LoggedOut) Logout(false);

			var token = await LoginAsync();
			_loginState = LoginState.LoggingIn;

			// From here the state is LoggingIn. If the policy is declined or a step throws, the
			// run ends without reaching LoggedIn.
			var res = await GetLoginDataAsync();
			if (res.AgreementType != AgreementType.Agreement)
			{
				var agreed = await PolicyAsync(channel, () => { });
				if (!agreed)
				{
					return 1;
				}
			}

			// A template id of 0 means the player has no hero yet, so hero creation is requested
			// before preloading.
			if (res.SyncResult.FirstValiantTemplateId == 0)
			{
				await channel.SendAsync(new InitializeHero(OpeningProgress, res.SyncResult.IsTransmigrator));
			}

			_state.LatestLoginUser = res.SyncResult.User;
			OpeningProgress.State = OpeningProgress.OpeningState.End;
			var isSinglePlayerTutorial = res.SyncResult.MainQuest.IsSinglePlayerTutorial();
			await channel.SendAsync(new Preload(Preload.PreloadType.AllGame, isSinglePlayerTutorial));
			OnLoggedIn(res);

			await channel.SendAsync(new LoggedIn(res));
			return 0;
		}

		void OnLoggedIn(GetLoginDataResponse loginData)
		{
			// Set before the callback so it already sees IsLoggedIn as true. If the callback
			// throws, LogoutInternal sees LoggedIn, fires the logging-out callback, and the
			// exception is rethrown.
			_loginState = LoginState.LoggedIn;
			Exception exceptionInOnLoggedIn = null;
			try
			{
				_onLoggedIn?.Invoke(loginData);
			}
			catch (Exception ex)
			{
				exceptionInOnLoggedIn = ex;
			}
			if (exceptionInOnLoggedIn != null)
			{
				LogoutInternal();
				throw exceptionInOnLoggedIn;
			}
		}

		async Task<string> LoginAsync()
		{
			Belsavio.DataModels.ApplicationException lastException = null;
			// Makes at most three attempts. Only UpdateMaster errors cause a master reload and a
			// retry; any other ApplicationException is rethrown at once. For example, two
			// UpdateMaster failures followed by a success return the third call's version. Three
			// failures throw the last one.
			for (var i = 0; i < 3; i++)
			{
				try
				{
					return await LoginAsyncInternal();
				}
				catch (Belsavio.DataModels.ApplicationException e)
				{
					lastException = e;
					if (e.Type == ApplicationErrorType.UpdateMaster)
					{
						await ReloadMastersAsync();
					}
					else
					{
						throw;
					}
				}
			}
			throw lastException;
		}

		internal IObservable<Unit> MasterReloaded => _masterReloaded;



		async Task ReloadMastersAsync()
		{
			// Settings come first because MasterVersion is read from them. Subscribers to
			// MasterReloaded are notified only after both have loaded.
			await GetGameSettingsAndResolveResouceModelAsync(CancellationToken.None);
			await Masters.LoadAllAsync(MasterVersion, MasterLoadConcurrencyLimit);
			_masterReloaded.OnNext(Unit.Default);
		}



		async Task<string> LoginAsyncInternal()
		{
			var deviceToken = await AppInfo.GetDeviceTokenAsync();
			string version = null;
			// Returns ResourcesUpdateTime for Normal, Force and History logins. PortableAccount
			// and SocialAccount return null. Unknown types take the PortableAccount branch.
			// _lastPortableAccount is set only on that branch, so GetLoginDataAsync records an
			// account id only for those logins.
			switch (_option.Type)
			{
				case LoginOption.LoginType.Normal:
					_lastPortableAccount = null;
					var loginRes = await LoginApi.LoginAsync(
							AppInfo.DeviceName,
							AppInfo.ClientPlatform,
							AppInfo.OsVersion,
							_state.LoginToken,
							TorvatraViewerId,
							TorvatraOnetimeToken,
							deviceToken,
							_tracking.GetTrackingId(),
							AppInfo.LanguageCode(),
							MasterVersion
						);
					version = loginRes.ResourcesUpdateTime;
					// For example, a recorded id of 5 and a server id of 6 throw
					// ForceLogoutException, while 5 again passes and is kept.
					if (_lastForceLogoutId.HasValue
						&& _lastForceLogoutId.Value != loginRes.ForceLogoutId)
					{
						throw new ForceLogoutException();
					}
					_lastForceLogoutId = loginRes.ForceLogoutId;
					break;
				case LoginOption.LoginType.Force:
					_lastPortableAccount = null;
					var forceRes = await LoginApi.ForceLoginAsync(
						_option.ForceLoginUserId,
						AppInfo.DeviceName,
						AppInfo.ClientPlatform,
						deviceToken,
						AppInfo.LanguageCode(),
						false,
						MasterVersion
					);
					version = forceRes.ResourcesUpdateTime;
					break;
				case LoginOption.LoginType.PortableAccount:
				default:
					_lastPortableAccount = _option.PortableAccount;
					var portableLoginRes = await LoginApi.LoginPortableAccountAsync(
						_option.PortableAccount,
						TorvatraViewerId,
						TorvatraOnetimeToken,
						AppInfo.DeviceName,
						AppInfo.ClientPlatform,
						AppInfo.OsVersion,
						deviceToken,
						_tracking.GetTrackingId(),
						AppInfo.LanguageCode(),
						MasterVersion
					);
					OnLoggedInPortableAndSocialAccount(portableLoginRes.LoginToken, portableLoginRes.ForceLogoutId);
					break;
				case LoginOption.LoginType.SocialAccount:
					_lastPortableAccount = null;
					var socialAccountRes = await LoginApi.LoginSocialAccountAsync(
						_option.SocialAccount,
						AppInfo.DeviceName,
						AppInfo.ClientPlatform,
						AppInfo.OsVersion,
						deviceToken,
						_tracking.GetTrackingId(),
						AppInfo.LanguageCode(),
						MasterVersion
					);
					OnLoggedInPortableAndSocialAccount(socialAccountRes.LoginToken, socialAccountRes.ForceLogoutId);
					break;
				case LoginOption.LoginType.History:
					_lastPortableAccount = null;
					var historyRes = await LoginApi.LoginAsync(
						AppInfo.DeviceName,
						AppInfo.ClientPlatform,
						AppInfo.OsVersion,
						_option.LoginToken,
						TorvatraViewerId,
						TorvatraOnetimeToken,
						deviceToken,
						_tracking.GetTrackingId(),
						AppInfo.LanguageCode(),
						MasterVersion
					);
					version = historyRes.ResourcesUpdateTime;
					OnLoggedInPortableAndSocialAccount(_option.LoginToken, historyRes.ForceLogoutId);
					break;
			}
			return version;
		}

		void OnLoggedInPortableAndSocialAccount(string loginToken, long forceLogoutId)
		{
			// The token used for this login becomes the stored one, and the option is reset to the
			// default that TapToStartAsync falls back to. Later re-logins are then built from that
			// default option and the stored token.
			_state.LoginToken = loginToken;
			_option = new LoginOption(TorvatraAccount);
			_lastForceLogoutId = forceLogoutId;
		}

		public async Task ResessionAsync()
		{
			// Re-logging in requires an active or pending session; otherwise the call reports
			// cancellation.
			if (_loginState == LoginState.LoggedOut)
				throw new TaskCanceledException();

			var version = await LoginAsync();
			// Settings are fetched again only when the server reports a non-empty resources
			// version that differs from the resolved one. Portable and social logins return null,
			// so they never fetch.
			if (!string.IsNullOrEmpty(version)
			    && version != ResourceModel.ResourcesVersion)
			{
				await GetGameSettingsAndResolveResouceModelAsync(CancellationToken.None);
			}
		}

		internal async Task LoginAfterWorldTeleport()
		{
			// Cancels any running start-up flow and clears the force-logout id. It then logs in
			// again without the policy, hero or preload steps.
			Logout();

			var _ = await LoginAsync();
			_loginState = LoginState.LoggingIn;

			var res = await GetLoginDataAsync();
			_state.LatestLoginUser = res.SyncResult.User;

			OnLoggedIn(res);
		}

		async Task<Belsavio.DataModels.GetLoginDataResponse> GetLoginDataAsync()
		{
			var loginRes = await LoginApi.GetLoginDataAsync();
			await UpdateApi.SynchronizeTimeAsync();

			// Records the world, the portable account id (null unless the last login used a
			// portable account) and the current token in the login history.
			_loginHistory.UpdateAndWrite(
				loginRes.SyncResult.World.Id,
				_lastPortableAccount?.AccountId,
				_state.LoginToken
			);
			return loginRes;
		}

		public Task<IEnumerable<Belsavio.DataModels.User>> GetForceLoginUser(int? userId, string userName) => LoginApi.GetForceLoginUserAsync(userId, userName).OnSuccess(r => r.Users.AsEnumerable());

		public Task<string> RegisterSocialAccountAsync(DataModels.SocialAccount account, CancellationToken ct)
			=> LoginApi.RegisterSocialAccountAsync(account, ct)
			.OnSuccess(x =>
			{
				// The registered account's token replaces the stored one, and the option is reset
				// as after a portable or social login.
				_state.LoginToken = x.LoginToken;
				_option = new LoginOption(TorvatraAccount);
				return x.LoginToken;
			});

		public Task<bool> GetSocialAccountExistsAsync(DataModels.SocialType type, CancellationToken ct)
			=> LoginApi.GetSocialAccountExistsAsync(type, ct).OnSuccess(x => x.IsRegisterd);

		public Task<DataModels.GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(DataModels.SocialAccount account, CancellationToken ct)
			=> LoginApi.GetSocialAccountOtherAssociationAsync(account, ct);


		public Task InitializeHeroAsync(int heroTemplateIndex)
			=> LoginApi.InitializeHeroAsync(heroTemplateIndex);
	}
}
