/*
 * Hosts the game's single main scene. At Awake it reads the bundled JSON config and builds the
 * exception handler, the sound engine and the local storages. At start it places the drama area
 * between the header and the footer. When the navigator is initialized, it creates the game model,
 * fills the scene's data bag with shared dialog managers and services, and registers every page
 * group under a string key. These steps share helpers that are built lazily on first read (dialog
 * manager, asset manager, loading indicator, screen setting, audio player). Update ticks every
 * registered updatable each frame, including the back-key handlers whose accepted presses end page
 * transitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using SystemAsync;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskStateMachine;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Audio;
using WelneLio.Audio.Cri;
using WelneLio.Input.Unity;
using WelneLio.Resource;
using WelneLio.Storage;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.Unity.Common;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Http;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.Announcement;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Pages.City;
using Belsavio.Pages.ColosseumTeleport;
using Belsavio.Pages.Consumable;
using Belsavio.Pages.CrystalCastle;
using Belsavio.Pages.CitySummary;
using Belsavio.Pages.Enhancer;
using Belsavio.Pages.Equipment;
using Belsavio.Pages.Event;
using Belsavio.Pages.Materials;
using Belsavio.Pages.MemorialTitle;
using Belsavio.Pages.Expedition;
using Belsavio.Pages.Field;
using Belsavio.Pages.Gallery;
using Belsavio.Pages.Help;
using Belsavio.Pages.Hospital;
using Belsavio.Pages.Inventory;
using Belsavio.Pages.Main;
using Belsavio.Pages.Mission;
using Belsavio.Pages.Others;
using Belsavio.Pages.PointShop;
using Belsavio.Pages.Profile;
using Belsavio.Pages.Prison;
using Belsavio.Pages.Rankings;
using Belsavio.Pages.Research;
using Belsavio.Pages.Reports;
using GeneratedCommon.Rts;
using Belsavio.Pages.Shop;
using Belsavio.Pages.Smithy;
using Belsavio.Pages.SmithyCombineEnhancer;
using Belsavio.Pages.SmithyCombineMaterial;
using Belsavio.Pages.Soldier;
using Belsavio.Pages.SuspensionManagement;
using Belsavio.Pages.Startup;
using Belsavio.Pages.TestResources;
using Belsavio.Pages.Trade;
using Belsavio.Pages.TreasureBox;
using Belsavio.Pages.TroopsSkinSelection;
using Belsavio.Pages.TroopsSuiteConfig;
using Belsavio.Pages.Valiant;
using Belsavio.Pages.Vip;
using Belsavio.Platforms;
using Belsavio.Platforms.Payment;
using Belsavio.ResourceModel;
using Belsavio.Storage;
using Belsavio.Development;
using Belsavio.Common;
using Belsavio.Common.Header;
using Belsavio.DataModels;
using Belsavio.Views.Notifications;
using I2.Loc;
using GeneratedCommon.Api;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages
{
	/// <summary>
	/// Besides hosting pages, the scene puts itself into its own data bag under several of the
	/// interfaces it implements. Pages and managers reach it through those lookups rather than
	/// through the concrete type.
	/// </summary>
	public class MainScene
		: CachedPageMainSceneBase
		, IComposite
		, IPageNavigationTokenGetter
		, ISuspend
		, IDialogManagerInfo
		, IAssetConsumer
		, IAudioConsumer
	{
		/// <summary>
		/// Data bag key under which the ExternallyClosed setter publishes the back-key stream.
		/// </summary>
		public const string ExternallyClosedKey = "ExternallyClosed";

		/// <summary>
		/// Cache for Current, filled by the first successful lookup and reused afterwards.
		/// </summary>
		private static MainScene _current;
		/// <summary>
		/// Assigned in InitializeNavigator. Lazy members that read it (AssetManager's resource
		/// model, Users, CommonRes, AudioPlayer's sounds) must not be used before then.
		/// </summary>
		private GameModel _game;
		/// <summary>
		/// Created on the first read of AnimationClock.
		/// </summary>
		private GameTimeClock _clock;

		/// <summary>
		/// Set in AwakeInternal to the temporary cache folder.
		/// </summary>
		private IStorage _cacheStorage;
		/// <summary>
		/// Set in AwakeInternal to the persistent data folder.
		/// </summary>
		private IStorage _dataStorage;
		/// <summary>
		/// Set in AwakeInternal to a RedundantStorage built over the data and cache storages.
		/// </summary>
		private IStorage _redundantStorage;
		private AssetManager _assetManager;

		private GameConfig _config;
		private ExceptionHandler _exceptionHandler;
		private DialogManager _dialogManager;
		/// <summary>
		/// Update ticks everything added here once per frame: the animation clock, every back-key
		/// handler, the wallpaper camera sizer and the client time watcher.
		/// </summary>
		private UpdatableCollection _updatables = new UpdatableCollection();

		[UnityEngine.SerializeField]
		Canvas[] _canvases;

		[UnityEngine.SerializeField]
		Camera _wallpaperCamera;

		ScreenSetting _screenSetting;

		[UnityEngine.SerializeField]
		Transform _lowerPanel;

		[UnityEngine.SerializeField]
		RectTransform _upperPanel;

		[UnityEngine.SerializeField]
		Belsavio.Platforms.RuntimePermissionsDispatcher _runtimePermissionsDispatcher;

		/// <summary>
		/// Built on first read; it receives _applicationQuitted, which OnApplicationQuit feeds.
		/// </summary>
		ApplicationQuitConfirmer _applicationQuitConfirmer;

		IMalwareChecker _malwareChecker;

		#region Fields what should be removed while developing
		object _dummy;
		#endregion

		// ----------------------------------------------
		// ヘッダーとフッターとページコンテキストール

		/// <summary>ヘッダー</summary>
		[UnityEngine.SerializeField]
		Belsavio.Common.Header.Header _headerView;

		/// <summary>フッター</summary>
		[UnityEngine.SerializeField]
		Belsavio.Pages.Main.Footer _footerView;

		/// <summary>通知</summary>
		[UnityEngine.SerializeField]
		Belsavio.Views.Notifications.NotificationView _notificationView;

		// ----------------------------------------------
		// ローディング・インジケータ

		[UnityEngine.SerializeField]
		List<Animator> _loadingAnimators;

		/// <summary>
		/// Created on first read of LoadingIndicator. The game's loading state, FriendPaging and
		/// the back-key checks all go through this one instance.
		/// </summary>
		LoadingIndicator _loading;

		/// <summary>
		/// Created in InitializeNavigator; IsPageLoading dereferences it, so it must not be read
		/// before then.
		/// </summary>
		LoadingNavigator _loadingNavigator;

		/// <summary>
		/// Back-key stream that ends page transitions; it is assigned only through the
		/// ExternallyClosed setter in InitializeManagers.
		/// </summary>
		IObservable<Null> _externallyClosed;
		// ----------------------------------------------
		// GameArea

		[UnityEngine.SerializeField]
		ReturnGestureHandler _returnGestureHandler;

		[UnityEngine.SerializeField]
		GameObject _soundManager;

		/// <summary>
		/// Created on first read of AudioPlayer.
		/// </summary>
		AudioPlayer _audioPlayer;

		#region 推移定義

		/// <summary>
		/// OnNavigating applies these header and footer flags per page type; a page type absent
		/// here gets both header and footer shown. Every entry hides the header. Entries whose
		/// second argument is true keep the footer, and with it the notification view.
		/// </summary>
		private static Dictionary<Type, HeaderFooterOption> HeaderFooterOptions = new Dictionary<Type, HeaderFooterOption>
			{
				{ typeof(AnnouncementPage), new HeaderFooterOption(false, false) },
				{ typeof(ChargeCoinShopPage), new HeaderFooterOption(false, false) },
				{ typeof(ChargeCoinShopValiantPage), new HeaderFooterOption(false, false) },
				{ typeof(OthersBlacklistPage), new HeaderFooterOption(false, true) },
				{ typeof(OthersGameOptionPage), new HeaderFooterOption(false, true) },
				{ typeof(OthersSystemGiftPage), new HeaderFooterOption(false, true) },
				{ typeof(OthersWorldSelectionPage), new HeaderFooterOption(false, true) },
				{ typeof(OthersPreloadPage), new HeaderFooterOption(false, false) },
				{ typeof(PointShopPage), new HeaderFooterOption(false, true) },
				{ typeof(RankingPage), new HeaderFooterOption(false, true) },
				{ typeof(RankingDetailPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportBattleDetailPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportDetailPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportMailAddressSelectionPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportMailCreationPage), new HeaderFooterOption(false, true) },
				{ typeof(ReportMailDetailPage), new HeaderFooterOption(false, true) },
				{ typeof(StartupPreloadPage), new HeaderFooterOption(false, false) },
				{ typeof(StartupTitlePage), new HeaderFooterOption(false, false) },
				{ typeof(StartupOpeningPage), new HeaderFooterOption(false, false) },
				{ typeof(StartupHeroSelectionPage), new HeaderFooterOption(false, false) },
				{ typeof(ValiantPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantCapturedPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantConfirmationPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantFriendshipPointStoryPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantOthersPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantSealedPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantSelectionPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantSkillTreePage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantStatusPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantSummonPage), new HeaderFooterOption(false, false) },
				{ typeof(ValiantSkinSelectionPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantEquipmentSuiteSymbolSelectionPage), new HeaderFooterOption(false, true) },
				{ typeof(ValiantEquipmentSuiteSwapPage), new HeaderFooterOption(false, true) },
				{ typeof(ColosseumTeleportPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesDramaPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesDramaAssetPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesFieldBossPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesFieldMarchPage), new HeaderFooterOption(false, false) },
				{ typeof(TestResourcesThumbnailPage), new HeaderFooterOption(false, false) },
			};

		/// <summary>
		/// Immutable pair of visibility flags; the properties are only set in the constructor.
		/// </summary>
		private class HeaderFooterOption
		{
			public bool IsHeaderActive { get; private set; }
			public bool IsFooterActive { get; private set; }

			public HeaderFooterOption(bool header, bool footer)
			{
				IsHeaderActive = header;
				IsFooterActive = footer;
			}
		}
		#endregion
		// ----------------------------------------------
		// ネットワーク

		private static readonly TimeSpan NetworkReachabilityObservationInterval = TimeSpan.FromSeconds(1);

		// 自動再送しない通信API名
		private static readonly HashSet<string> _noRetryApiMethodNames = new HashSet<string>()
		{
			"Poll",
			"LogUnexpectedException",
		};

		/// <summary>
		/// Hands out the current page's navigation token so work started for a page can stop when
		/// the page leaves. If the current page is missing or is not a PageViewBase,
		/// CancellationToken.None is returned, and navigation never cancels that work.
		/// </summary>
		System.Threading.CancellationToken IPageNavigationTokenGetter.GetPageNavigationToken()
		{
			var currentPage = this.GroupNavigator.CurrentPage as PageViewBase;
			return currentPage == null ? CancellationToken.None : currentPage.NavigationToken;
		}

		public static MainScene Current
		{
			get
			{
				// FindIfNull searches only while the static cache is empty, so the scene lookup
				// runs once while that instance is alive.
				return ComponentHelper.FindIfNull<MainScene>(ref _current);
			}
		}

		public IClock AnimationClock
		{
			get
			{
				// Created on demand and added to _updatables so Update advances it every frame;
				// later reads return the same clock.
				if (_clock == null)
				{
					_clock = new GameTimeClock();
					_updatables.Add(_clock);
				}
				return _clock;
			}
		}

		public AssetManager AssetManager
		{
			get
			{
				// The language is passed as a delegate, so the asset manager reads the language
				// code that is current at each use.
				Func<string> currentLanguage = () => LocalizationManager.CurrentLanguageCode;
				// The resource model is also read through a lambda, so _game must exist when the
				// asset manager first needs it, not when it is constructed.
				return _assetManager ?? (_assetManager = new AssetManager(() => _game.Login.ResourceModel, _cacheStorage, currentLanguage));
			}
		}

		public DialogManager DialogManager
		{
			get
			{
				// Built on first access. Its back-key closer accepts only when nothing is loading,
				// no drama is playing, and any showing dialog allows external closing. The null
				// checks matter because the DramaManager is looked up when the closer is created,
				// possibly before InitializeManagers registers one.
				if (_dialogManager == null)
				{
					IObservable<Null> externallyClosed =
						CreateExternallyClosed((dramaManager, dialogManager) =>
						{
							if (((ILoading)LoadingIndicator).IsLoading) return false;

							if (dramaManager != null && dramaManager.IsPlaying) return false;

							if (dialogManager != null && dialogManager.IsShowing && !dialogManager.CanCloseExternally) return false;

							return true;
						});
					_dialogManager = new DialogManager(externallyClosed, null);
				}
				return _dialogManager;
			}
		}

		public bool IsShowing
		{
			// Reading this creates the dialog manager if it does not exist yet.
			get { return DialogManager.IsShowing; }
		}

		/// <summary>背景用キャンバスを返します。</summary>
		public Canvas BackgroundCanvas
		{
			get { return _canvases[0]; }
		}

		/// <summary>前面表示用キャンバスを返します。</summary>
		Canvas OverlayCanvas
		{
			get { return _canvases[3]; }
		}

		internal ScreenSetting ScreenSetting
		{
			// Built once from the upper panel and the RectTransform of the inherited page panel;
			// the page panel must already exist on first access.
			get { return _screenSetting ?? (_screenSetting = new ScreenSetting(_upperPanel, PagePanel.GetComponent<RectTransform>())); }
		}

		/// <summary>下方パネル（ゲーム領域）を返します。</summary>
		public Transform LowerPanel
		{
			get { return _lowerPanel; }
		}

		internal ApplicationQuitConfirmer ApplicationQuitConfirmer
		{
			get
			{
				// Creates the dialog manager on demand if needed. AwakeInternal reaches this
				// getter while building the exception handler.
				return _applicationQuitConfirmer ?? (_applicationQuitConfirmer = new ApplicationQuitConfirmer(_applicationQuitted, DialogManager, OverlayCanvas));
			}
		}

		/// <summary>追い出された際に発火します。呼び出し側は待機を解除する必要があります。</summary>
		private IObservable<Null> ExternallyClosed
		{
			get
			{
				return _externallyClosed;
			}
			set
			{
				_externallyClosed = value;
				// Publishing to the data bag lets components that hold only the bag find the
				// stream under ExternallyClosedKey.
				this.SetDataBagValue(ExternallyClosedKey, value);
			}
		}

		IObservable<Null> CreateExternallyClosed(Func<DramaManager, DialogManager, bool> accepts)
		{
			// The refusal text is read once here, so the toast keeps the language that was active
			// when this closer was created.
			string disabledTerm = ScriptLocalization.TermDefinition_Common.UsingAndroidBackKeyDisabled;

			// 端末のBackキーイベントを監視し、 リエゾン、画面遷移 を行う
			var dramaManager = this.GetDataBagValue<DramaManager>();
			IObservable<Null> released = null;
			// Each call adds another Escape handler to _updatables, so every closer made here
			// keeps listening for as long as the scene updates. The callback's return value says
			// whether the key press is accepted; a refusal shows the toast instead.
			var backKeyEventReceiver = new KeyHandler(KeyCode.Escape, () =>
					{
						// DialogManager is read at key-press time, so building a closer from
						// inside the DialogManager getter does not recurse.
						bool accepted = accepts(dramaManager, DialogManager);
						if (!accepted)
						{
							AndroidNotificationController.ShowToastBottom(disabledTerm);
						}
						return accepted;
					});
			_updatables.Add(backKeyEventReceiver);
			// Callers get the handler's KeyUp stream; the handler object itself is reachable only
			// through _updatables.
			released = backKeyEventReceiver.KeyUp;
			return released;
		}

		private Belsavio.Platforms.IPushNotificationController PushNotification
		{
			get
			{
				// Uses a push controller already in the data bag. Otherwise it returns what
				// PlatformInitializer.InitializePushNotification gives for this scene and its
				// exception handler.
				var push = this.GetDataBagValue<Belsavio.Platforms.IPushNotificationController>();
				if (push == null)
					push = PlatformInitializer.InitializePushNotification(this, _exceptionHandler);
				return push;
			}
		}

		/// <summary>
		/// Valid only after InitializeNavigator has created _loadingNavigator.
		/// </summary>
		public bool IsPageLoading { get { return _loadingNavigator.IsPageLoading; } }

		/// <summary>
		/// Runs on each Navigating event with the target page type; the zero duration switches the
		/// bars without fading.
		/// </summary>
		private void OnNavigating(Type pageType)
		{
			HeaderFooterOption option;
			if (HeaderFooterOptions.TryGetValue(pageType, out option))
				SetHeaderFooterActive(option.IsHeaderActive, option.IsFooterActive, 0.0f);
			else
				SetHeaderFooterActive(true, true, 0.0f);
		}

		private Belsavio.Models.TorvatraAccount GetTorvatraAccount()
		{
			return null;
		}

		#region MonoBehaviour

		protected override void AwakeInternal()
		{
			PreventMultipleStartup();

			BlankCall();

			// The base Awake runs before the exception handler is built. That handler takes the
			// inherited GroupNavigator and, through ApplicationQuitConfirmer and
			// CreateMainSceneDialogGroup, the dialog manager, screen setting and overlay canvas.
			base.AwakeInternal();

			// Resources.Load returns null when the asset is absent, so a missing Config/Config
			// text asset makes the next line throw.
			var asset = Resources.Load("Config/Config") as TextAsset;
			_config = new JsonSerializerFactory().DeserializeFromString<GameConfig>(asset.text);
			_exceptionHandler = new ExceptionHandler(GroupNavigator, () => _game, _config, GetDeviceModel(), CreateMainSceneDialogGroup(), ApplicationQuitConfirmer, OverlayCanvas.gameObject);
			// Stored in the data bag so other components fetch this same handler.
			this.SetDataBagValue(_exceptionHandler);

			// Registers the CRI sound components on the sound manager object, using the embedded
			// streaming-asset file list.
			CriAtomInitializer.AddCriAtom(_soundManager, Belsavio.ResourceModel.StreamingAssetsFiles.EmbeddedFiles);

			var localCache = Application.temporaryCachePath;
			var localData = Application.persistentDataPath;
			_cacheStorage = new LocalFolderStorage(localCache);
			_dataStorage = new LocalFolderStorage(localData);
			// Combines the persistent and cache folders; Migrate runs before any other use of the
			// combined storage.
			_redundantStorage = new RedundantStorage(_dataStorage, _cacheStorage);
			((RedundantStorage)_redundantStorage).Migrate();

			try
			{
				// The Masters entry in the redundant storage is removed on every Awake, before the
				// game model is created.
				_redundantStorage.Delete("Masters");
			}
			catch
			{
				// マスタキャッシュの削除に失敗しても無視する
			}
		}

		private void PreventMultipleStartup()
		{
		}

		private void BlankCall()
		{
			if (_dummy != null)
			{
				_dummy = new ConsumableCode(1L);
			}
			if (_dummy != null)
			{
				_dummy = new ValiantCoreAbilityMasterId(1);
			}
		}

		protected override Task StartAsync(CancellationToken ct)
		{
			// Exposes StartIterator as a Task by running it as a coroutine.
			return WelneLio.TaskHelper.StartCoroutine(StartIterator(ct), null);
		}

		IEnumerator StartIterator(CancellationToken ct)
		{
			// Pending push notifications are cleared at boot, and again on every pause and resume.
			PushNotification.Clear();
			AnalyticsController.StartAdjust();
			AnalyticsController.TrackBoot();
			// Header, footer and notification view start hidden; OnNavigating shows them per page
			// later.
			SetHeaderFooterActive(false, false, 0);

			// Needs the header, footer and page panel sizes, and runs before the base start is
			// awaited.
			CreateGameArea();

			// The wallpaper camera sizer is added to _updatables, so it is ticked every frame.
			_updatables.Add(new WallpaperCameraSizeManager(_wallpaperCamera));

			yield return base.StartAsync(ct);
		}

		/// <summary>
		/// Creates an empty UI object under the upper panel that exactly covers the space left
		/// between the header and the footer. A DramaFocusUIView on that object carries the
		/// object's own name.
		/// </summary>
		void CreateGameArea()
		{
			var rectHeader = _headerView.gameObject.GetComponent<RectTransform>();
			var rectFooter = _footerView.gameObject.GetComponent<RectTransform>();
			var rectPage = PagePanel.GetComponent<RectTransform>();

			var objDramaArea = new GameObject("GameArea (ForQuest)");
			objDramaArea.transform.parent = ScreenSetting.UpperPanel;
			var rectDramaArea = objDramaArea.AddComponent<RectTransform>();
			var component = objDramaArea.AddComponent<DramaFocusUIView>();
			component.Name = objDramaArea.name;
			rectDramaArea.anchoredPosition = Vector2.zero;

			// Example: a page 1920 high, a header 160 and a footer 200 give an area 1560 high. Its
			// centre sits 160 + 780 = 940 below the top, so it spans from 160 to 1720, exactly
			// between the bars.
			float heightGameArea = rectPage.sizeDelta.y - (rectHeader.sizeDelta.y + rectFooter.sizeDelta.y);
			float posYGameArea = -rectHeader.sizeDelta.y - (heightGameArea / 2f);
			rectDramaArea.sizeDelta = new Vector2(rectPage.sizeDelta.x, heightGameArea);
			rectDramaArea.anchoredPosition = new Vector3(0, posYGameArea, 0);
			// Top-centre anchors make the negative y offset measure down from the panel's top
			// edge.
			rectDramaArea.anchorMin = new Vector2(0.5f, 1f);
			rectDramaArea.anchorMax = new Vector2(0.5f, 1f);
		}

		/// <summary>
		/// Unity calls this each frame, and it is the only place that advances _updatables.
		/// </summary>
		void Update()
		{
			try
			{
				_updatables.Update();
			}
			catch (System.Exception)
			{
				// ゲームループをキャンセルしてしまうとアプリが終了するまで画面更新されない恐れがあるため
				// 例外を握りつぶしてでも可能な範囲で画面を更新し続ける
			}
		}

		/// <summary>
		/// Fires when the application returns from pause; push notifications are cleared on it.
		/// </summary>
		Subject<Null> _ReturnFromSuspend = new Subject<Null>();
		public IObservable<Null> ReturnFromSuspend
		{
			get
			{
				return _ReturnFromSuspend;
			}
		}

		/// <summary>
		/// Fires only when the application is paused; OnApplicationQuit raises _applicationQuitted
		/// instead.
		/// </summary>
		Subject<Null> _PausedOrQuitted = new Subject<Null>();
		public IObservable<Null> PausedOrQuitted
		{
			get
			{
				return _PausedOrQuitted;
			}
		}

		/// <summary>
		/// Unity passes true when the application goes into the background and false when it
		/// returns.
		/// </summary>
		void OnApplicationPause(bool pause)
		{
			if (pause)
				_PausedOrQuitted.OnNext(null);
			else
				_ReturnFromSuspend.OnNext(null);
		}

		/// <summary>
		/// Fed by OnApplicationQuit and consumed by ApplicationQuitConfirmer.
		/// </summary>
		readonly Subject<Null> _applicationQuitted = new Subject<Null>();
		void OnApplicationQuit()
		{
			_applicationQuitted.OnNext(null);
		}

		/// <summary>
		/// The notification view follows the footer flag, so pages without a footer also hide
		/// notifications.
		/// </summary>
		public void SetHeaderFooterActive(bool activeHeader, bool activeFooter, float fadeDuration = 0.0f)
		{
			_headerView.SetHeaderActive(activeHeader, fadeDuration);
			_footerView.SetFooterActive(activeFooter, fadeDuration);
			_notificationView.SetNotificationActive(activeFooter, fadeDuration);
		}

		internal LoadingIndicator LoadingIndicator
		{
			// Built on first use with the loading animators and the scene's synchronization
			// context.
			get { return _loading ?? (_loading = new LoadingIndicator(_loadingAnimators, SynchronizationContext)); }
		}

		/// <summary>
		/// Set in InitializeNavigator before InitializeManagers, which passes the dialog factory to
		/// several managers and registers both factories in the data bag.
		/// </summary>
		public GroupModelFactory GroupModelFactory { get; private set; }
		public DialogModelFactory DialogModelFactory { get; private set; }

		/// <summary>
		/// Builds the whole game session in a fixed order: game model, navigation error policy,
		/// loading navigator, model factories, client options, shared managers, transitions, page
		/// groups, and finally the Rx subscriptions for login, logout, pause, time drift and the
		/// pay button.
		/// </summary>
		protected override Task InitializeNavigator(PageGroupNavigator navigator)
		{
			var storage = _cacheStorage;

			// One permit, shared by the API factory in CreateGameModel and by payment
			// initialization, so at most one holder runs at a time.
			var semaphoreSlim = new SemaphoreSlim(1);
			var game = _game = CreateGameModel(semaphoreSlim);
			game.InitializeI2Localization();

			// Every navigation error goes to the exception handler first; the page-group key then
			// chooses the fallback.
			navigator.Error.Subscribe(ex =>
			{
				_exceptionHandler.Handle(ex.Exception);
				switch (ex.Key)
				{
					case "City":
						// 都市ページが取得不能なら、ゲームが動作しないので、例外扱いして終了させる。
						ex.FailbackMethod = NavigationFailbackMethod.ThrowException;
						break;

					case "Field":
						// フィールドページが取得不能なら、前のページに戻し、都市ページに遷移させる。
						ex.FailbackMethod = NavigationFailbackMethod.NavigateToPreviousAndThenOtherPage;
						ex.FailbackNavigateKey = "City";
						break;

					default:
						// それ以外は、前に戻させる。
						ex.FailbackMethod = NavigationFailbackMethod.NavigateToPrevious;
						break;
				}
			});
			// Needs BackgroundCanvas, AssetManager and the navigator; IsPageLoading works only
			// after this line.
			_loadingNavigator = new LoadingNavigator(BackgroundCanvas, AssetManager, LoadingIndicator, navigator, _footerView);

			GroupModelFactory = new GroupModelFactory(_game);
			DialogModelFactory = new DialogModelFactory(_game);

			// Reads _game.Option, so it must come after CreateGameModel.
			InitializeClientConfig();

			var vibration = new VibrationManager(this, _game);
			var recording = new RecordingSetting(_game);

			// Must run after the factories are set. It also assigns ExternallyClosed, which every
			// common transition waits on.
			InitializeManagers(navigator, game, storage, semaphoreSlim, vibration, recording);

			Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransition;
			Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransitionAtAnnouncement;
			Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransitionAtHomePage;
			// The three transition builders read ExternallyClosed only when a transition runs, not
			// here.
			InitializeCommonTransitions(out commonTransition, out commonTransitionAtAnnouncement, out commonTransitionAtHomePage);

			// The keys registered here are the names used by NavigateAsync, by the error switch
			// above (City, Field) and by the header's pay button (ChargeCoinShop). Startup, City
			// and Field use the home-page transition, so a back key there asks to quit. Startup
			// and Field are marked WithoutHistory. Announcement has its own transition, and
			// ColosseumTeleport is given none.
			navigator.Add(
				PageGroupItem.Item<StartupGroupModel, StartupNavigator>(
					"Startup",
					() => new StartupGroupModel(_game),
					pm => new StartupNavigator(pm, commonTransitionAtHomePage)
					{
						DialogGroup = CreateMainSceneDialogGroup(),
						OverlayCanvas = OverlayCanvas.gameObject
					}).WithoutHistory(),
				PageGroupItem.Item<CityGroupModel, CityNavigator>(
					"City",
					() => new CityGroupModel(_game),
					pm => new CityNavigator(pm, commonTransitionAtHomePage)),
				PageGroupItem.Item<CitySummaryGroupModel, CitySummaryNavigator>(
					"CitySummary",
					() => new CitySummaryGroupModel(_game),
					pm => new CitySummaryNavigator(pm, commonTransition)),
				PageGroupItem.Item<CrystalCastleGroupModel, CrystalCastleNavigator>(
					"CrystalCastle",
					() => new CrystalCastleGroupModel(_game, null, null),
					pm => new CrystalCastleNavigator(pm, commonTransition)),
				PageGroupItem.Item<FieldGroupModel, FieldNavigator>(
					"Field",
					() => new FieldGroupModel(_game, null),
					pm => new FieldNavigator(pm, commonTransitionAtHomePage)).WithoutHistory(),
				PageGroupItem.Item<MissionGroupModel, MissionNavigator>(
					"Mission",
					() => new MissionGroupModel(_game, MissionType.PlayerMission),
					pm => new MissionNavigator(pm, commonTransition)),
				PageGroupItem.Item<AllianceGroupModel, AllianceNavigator>(
					"Alliance",
					() => new AllianceGroupModel(_game, AllianceGroupSetting.ToMyAllianceProfile()),
					pm => new AllianceNavigator(pm, commonTransition)),
				PageGroupItem.Item<SoldierGroupModel, SoldierNavigator>(
					"Soldier",
					() => new SoldierGroupModel(_game),
					pm => new SoldierNavigator(pm, commonTransition)),
				PageGroupItem.Item<ValiantGroupModel, ValiantNavigator>(
					"Valiant",
					() => new ValiantGroupModel(_game, (User)null),
					pm => new ValiantNavigator(pm, commonTransition)),
				PageGroupItem.Item<EquipmentGroupModel, EquipmentNavigator>(
					"Equipment",
					() => new EquipmentGroupModel(_game),
					pm => new EquipmentNavigator(pm, commonTransition)),
				PageGroupItem.Item<EnhancerGroupModel, EnhancerNavigator>(
					"Enhancer",
					() => new EnhancerGroupModel(_game),
					pm => new EnhancerNavigator(pm, commonTransition)),
				PageGroupItem.Item<MaterialGroupModel, MaterialNavigator>(
					"Material",
					() => new MaterialGroupModel(_game),
					pm => new MaterialNavigator(pm, commonTransition)),
				PageGroupItem.Item<SmithyCombineEnhancerGroupModel, SmithyCombineEnhancerNavigator>(
					"SmithyCombineEnhancer",
					() => new SmithyCombineEnhancerGroupModel(_game),
					pm => new SmithyCombineEnhancerNavigator(pm, commonTransition)),
				PageGroupItem.Item<SmithyCombineMaterialGroupModel, SmithyCombineMaterialNavigator>(
					"SmithyCombineMaterial",
					() => new SmithyCombineMaterialGroupModel(_game, null),
					pm => new SmithyCombineMaterialNavigator(pm, commonTransition)),
				PageGroupItem.Item<HospitalGroupModel, HospitalNavigator>(
					"Hospital",
					() => new HospitalGroupModel(_game),
					pm => new HospitalNavigator(pm, commonTransition)),
				PageGroupItem.Item<ConsumableGroupModel, ConsumableNavigator>(
					"Consumable",
					() => new ConsumableGroupModel(_game),
					pm => new ConsumableNavigator(pm, commonTransition)),
				PageGroupItem.Item<InventoryGroupModel, InventoryNavigator>(
					"Inventory",
					() => new InventoryGroupModel(_game),
					pm => new InventoryNavigator(pm, commonTransition)),
				PageGroupItem.Item<TreasureBoxGroupModel, TreasureBoxNavigator>(
					"TreasureBox",
					() => new TreasureBoxGroupModel(_game),
					pm => new TreasureBoxNavigator(pm, commonTransition)),
				PageGroupItem.Item<SmithyGroupModel, SmithyNavigator>(
					"Smithy",
					() => new SmithyGroupModel(_game, null),
					pm => new SmithyNavigator(pm, commonTransition)),
				PageGroupItem.Item<ReportGroupModel, ReportNavigator>(
					"Report",
					() => new ReportGroupModel(_game, null),
					pm => new ReportNavigator(pm, commonTransition)),
				PageGroupItem.Item<ResearchGroupModel, ResearchNavigator>(
					"Research",
					() => new ResearchGroupModel(_game),
					pm => new ResearchNavigator(pm, commonTransition)),
				PageGroupItem.Item<EventGroupModel, EventNavigator>(
					"Event",
					() => new EventGroupModel(_game),
					pm => new EventNavigator(pm, commonTransition)),
				PageGroupItem.Item<OthersGroupModel, OthersNavigator>(
					"Others",
					() => new OthersGroupModel(_game),
					pm => new OthersNavigator(pm, commonTransition)),
				PageGroupItem.Item<RankingGroupModel, RankingNavigator>(
					"Ranking",
					() => new RankingGroupModel(_game, RankingTarget.ValiantBattlePower, PeriodType.Day),
					pm => new RankingNavigator(pm, commonTransition)),
				PageGroupItem.Item<ShopGroupModel, ShopNavigator>(
					"Shop",
					() => new ShopGroupModel(_game),
					pm => new ShopNavigator(pm, commonTransition)),
				PageGroupItem.Item<ProfileGroupModel, Belsavio.Pages.Profile.ProfileNavigator>(
					"Profile",
					() => new ProfileGroupModel(_game),
					pm => new Belsavio.Pages.Profile.ProfileNavigator(pm, commonTransition)),
				PageGroupItem.Item<MemorialTitleGroupModel, MemorialTitleNavigator>(
					"MemorialTitle",
					() => new MemorialTitleGroupModel(_game),
					pm => new MemorialTitleNavigator(pm, commonTransition)),
				PageGroupItem.Item<AllianceOperationGroupModel, AllianceOperationNavigator>(
					"AllianceOperation",
					() => new AllianceOperationGroupModel(_game, (IUser)null),
					pm => new AllianceOperationNavigator(pm, commonTransition)),
				PageGroupItem.Item<AnnouncementGroupModel, AnnouncementNavigator>(
					"Announcement",
					() => new AnnouncementGroupModel(_game, null, AnnouncementNavigationType.StartUp),
					pm => new AnnouncementNavigator(pm, commonTransitionAtAnnouncement)),
				PageGroupItem.Item<ChargeCoinShopGroupModel, ChargeCoinShopNavigator>(
					"ChargeCoinShop",
					() => new ChargeCoinShopGroupModel(_game, false, ChargeCoinShopGroupModel.Mode.None),
					pm => new ChargeCoinShopNavigator(pm, commonTransition)),
				PageGroupItem.Item<HelpGroupModel, HelpNavigator>(
					"Help",
					() => new HelpGroupModel(_game.Help),
					pm => new HelpNavigator(pm, commonTransition)),
				PageGroupItem.Item<PrisonGroupModel, PrisonNavigator>(
					"Prison",
					() => new PrisonGroupModel(_game),
					pm => new PrisonNavigator(pm, commonTransition)),
				PageGroupItem.Item<TestResourcesGroupModel, TestResourcesNavigator>(
					"TestResources",
					() => new TestResourcesGroupModel(_game),
					pm => new TestResourcesNavigator(pm, commonTransition)),
				PageGroupItem.Item<PointShopGroupModel, PointShopNavigator>(
					"PointShop",
					() => new PointShopGroupModel(_game),
					pm => new PointShopNavigator(pm, commonTransition)),
				PageGroupItem.Item<TradeGroupModel, TradeNavigator>(
					"Trade",
					() => new TradeGroupModel(_game),
					pm => new TradeNavigator(pm, commonTransition)),
				PageGroupItem.Item<GalleryGroupModel, GalleryNavigator>(
					"Gallery",
					() => new GalleryGroupModel(_game),
					pm => new GalleryNavigator(pm, commonTransition)),
				PageGroupItem.Item<ColosseumTeleportGroupModel, ColosseumTeleportNavigator>(
					"ColosseumTeleport",
					() => new ColosseumTeleportGroupModel(_game),
					pm => new ColosseumTeleportNavigator(pm, null)),
				PageGroupItem.Item<TroopsSuiteConfigGroupModel, TroopsSuiteConfigNavigator>(
					"TroopsSuiteConfig",
					() => new TroopsSuiteConfigGroupModel(_game, 0),
					pm => new TroopsSuiteConfigNavigator(pm, commonTransition)),
				PageGroupItem.Item<VipGroupModel, VipNavigator>(
					"Vip",
					() => new VipGroupModel(_game),
					pm => new VipNavigator(pm, commonTransition)),
				PageGroupItem.Item<TroopsSkinSelectionGroupModel, TroopsSkinSelectionNavigator>(
					"TroopsSkinSelection",
					() => new TroopsSkinSelectionGroupModel(_game),
					pm => new TroopsSkinSelectionNavigator(pm, commonTransition)),
				PageGroupItem.Item<ExpeditionGroupModel, ExpeditionNavigator>(
					"Expedition",
					() => new ExpeditionGroupModel(_game),
					pm => new ExpeditionNavigator(pm, commonTransition))
			);

			// Releases the asset manager whenever the navigator disposes a page.
			navigator.PageDisposing.Subscribe(() =>
			{
				AssetManager.Dispose();
			});

			// Later volume changes go to the audio categories; InitializeClientConfig sets the
			// starting volumes.
			game.Option.VolumeChanged.Subscribe(c =>
			{
				AudioCategories.Bgm.Volume = (float)c.BgmVolume;
				AudioCategories.SoundEffect.Volume = (float)c.SeVolume;
				AudioCategories.Voice.Volume = (float)c.VoiceVolume;
			});

			// Subscriptions made at login are held here so the logout handler can dispose them.
			IDisposable disposableHasAllianceChanged = null;
			IDisposable disposableVisitingHasExpired = null;

			// On each login, the bars get new view models bound to the logged-in game and pending
			// crash reports are flushed. The alliance and colosseum-expiry streams are then
			// subscribed.
			game.LoggedIn.Subscribe(_ =>
			{
				new ChargeCoinShopLineupLoader().PreloadProducts(_game.Payment, this.GetDataBagValue<Belsavio.Platforms.Payment.PaymentController>());
				_footerView.DataContext = new FooterViewModel(_game, navigator);
				_headerView.DataContext = new HeaderViewModel(_game.Repository, _game.Polling);
				_notificationView.DataContext = new NotificationViewModel(_game.Notification, _game.Option, vibration, recording);
				AnalyticsController.TrackLoggedIn(_game);
				_exceptionHandler.FlushCrashReport();
				disposableHasAllianceChanged = _game.Alliance.HasAllianceChanged.Subscribe(hasAlliance =>
				{
					AnalyticsController.TrackHasAlliance(hasAlliance);
				});

				disposableVisitingHasExpired = _game.ColosseumTeleport.VisitingHasExpired.Subscribe(x =>
					{
						OnVisitingHasExpired(x);
					});
			});

			// Unbinds the bars, releases assets and drops the per-login subscriptions; the null
			// checks cover a logout before any login.
			game.LoggingOut.Subscribe(_ =>
			{
				_footerView.DataContext = null;
				_headerView.DataContext = null;
				_notificationView.DataContext = null;
				AssetManager.Dispose();
				if (disposableHasAllianceChanged != null)
				{
					disposableHasAllianceChanged.Dispose();
				}
				if (disposableVisitingHasExpired != null)
				{
					disposableVisitingHasExpired.Dispose();
				}
			});

			Navigating.Subscribe(r => OnNavigating(r));

			ReturnFromSuspend.Subscribe(_ => PushNotification.Clear());

			// Added to _updatables so it is checked every frame; when it reports a gap, the game
			// time is resynchronized in the background.
			var watcher = new ClientTimeWatcher(1);
			_updatables.Add(watcher);
			watcher.GapThresholdExceeded.Subscribe(_ =>
			{
				_game.SynchronizeTimeAsync().FireAndForget();
			});

			// On pause, push notifications are cleared, and chat is saved only while a player is
			// logged in.
			PausedOrQuitted.Subscribe(_ =>
			{
				PushNotification.Clear();
				if (_game.Login.IsLoggedIn)
					_game.Chat.SaveAll();
			});

			// The header's pay button opens the coin shop page group without waiting for it.
			_headerView.PayButtonClicked().Subscribe(_ =>
			{
				navigator.NavigateAsync("ChargeCoinShop").FireAndForget();
			});

			// InitializeManagers registered this controller, so the lookup must come after that
			// call; sign-in starts with false and is not awaited.
			var social = this.GetDataBagValue<SocialController>();
			social.SignIn(false).FireAndForget();

			// All setup here is synchronous, so the returned task is already complete.
			return Task.CompletedTask;
		}

		/// <summary>
		/// Builds the three transition factories handed to the page navigators; each one ends a
		/// page when a back key is accepted.
		/// </summary>
		private void InitializeCommonTransitions(
			out Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransition,
			out Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransitionAtAnnouncement,
			out Func<object, TaskNavigation.Navigation.StateMachinePageNavigatorBase, Transition> commonTransitionAtHomePage)
		{
			// Turns the next ExternallyClosed emission into a task. ExternallyClosed is read when
			// a transition runs, so it must be assigned by then.
			var awaitReturn = new SystemAsync.AsyncAction(ct =>
			{
				return ExternallyClosed.ToFirstTask(ct);
			});

			// Default case: an accepted back key goes back one page.
			commonTransition = (dataContext, pageNavigator) => new Transition
			{
				Transition.Item(
					ct => awaitReturn(ct),
					() => TransitionKey.PageBack)
			};

			commonTransitionAtAnnouncement = (dataContext, pageNavigator) =>
			{
				var announcement = dataContext as AnnouncementGroupModel;
				if (announcement != null)
				{
					// If startup opened the announcement and it is the only state on its
					// navigator's stack, an accepted back key leads to City instead of back.
					if (announcement.IsStartupNavigated && pageNavigator.StateStack.Count() == 1)
					{
						return new Transition
						{
							Transition.Item(
								ct => awaitReturn(ct),
								() => new TransitionKey("City"))
						};
					}
				}
				return new Transition
				{
					Transition.Item(
						ct => awaitReturn(ct),
						() => TransitionKey.PageBack)
				};
			};

			// Home pages wait in AwaitQuitIterator until the player confirms quitting, then
			// Application.Quit runs; the Startup key is passed as the item's third argument.
			commonTransitionAtHomePage = (dataContext, pageNavigator) => new Transition
			{
				Transition.Item(
					ct => WelneLio.TaskHelper.StartCoroutine(AwaitQuitIterator(ct, awaitReturn), null), // ct以外外から渡す都合上Itemを使って遷移させる
					() => Application.Quit(),
					new TransitionKey("Startup"))
			};
		}

		/// <summary>
		/// Loops until the confirmation returns true. Each pass waits for an accepted back key and
		/// then shows an OK/Cancel dialog; Cancel starts another pass. A cancelled ct throws after
		/// the wait. When the iterator finishes, the task the home-page transition waits on
		/// completes.
		/// </summary>
		IEnumerator AwaitQuitIterator(CancellationToken ct, SystemAsync.AsyncAction awaitReturn)
		{
			while (!ct.IsCancellationRequested)
			{
				yield return awaitReturn(ct);
				ct.ThrowIfCancellationRequested();

				// 終了確認ダイアログ
				var tQuit = CreateMainSceneDialogGroup().
					ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_MainScene.ClosingApplicationAreYouOk, CommonDialogMode.OkCancel);
				yield return tQuit;

				if (tQuit.Result)
					break;
			}
		}



		#region ClientConfig

		/// <summary>
		/// Repairs stored client options before use. Values that are unset or beyond the highest
		/// defined enum member get platform defaults. The options are then saved and applied to the
		/// screen and audio settings.
		/// </summary>
		private void InitializeClientConfig()
		{
			var option = _game.Option;
			var resolution = option.Resolution;
			var fps = option.Fps;
			var marchLine = option.MarchLine;

			// Enum.GetNames lists names in order of their values, so Last() gives the highest
			// member. Example: if Resolution holds an int above that member's value, it is reset
			// to GetDefaultResolution().
			var maxResolution = (ResolutionType)Enum.Parse(typeof(ResolutionType), Enum.GetNames(typeof(ResolutionType)).Last());
			if (resolution == ResolutionType.Undefined || (int)resolution > (int)maxResolution)
			{
				option.Resolution = GetDefaultResolution();
			}

			var maxFps = (FpsType)Enum.Parse(typeof(FpsType), Enum.GetNames(typeof(FpsType)).Last());
			if (fps == FpsType.Undefined || (int)fps > (int)maxFps)
			{
				// PC gets Fps Off; every other platform gets Low.
				option.Fps = ScreenSetting.IsPC ? FpsType.Off : FpsType.Low;
			}

			// Solid is always replaced by Dash; any other value is range-checked the same way as
			// resolution.
			if (marchLine == MarchLineType.Solid)
			{
				option.MarchLine = MarchLineType.Dash;
			}
			else
			{
				var maxMarchLine = (MarchLineType)Enum.Parse(typeof(MarchLineType), Enum.GetNames(typeof(MarchLineType)).Last());
				if (marchLine == MarchLineType.Undefined || (int)marchLine > (int)maxMarchLine)
				{
					option.MarchLine = Application.platform == RuntimePlatform.Android ? MarchLineType.NoDisplay : MarchLineType.Dash;
				}
			}

			if (option.ExtentOfField == ExtentOfFieldViewType.Undefined)
			{
				option.ExtentOfField = Application.platform == RuntimePlatform.Android ? ExtentOfFieldViewType.WithBackground : ExtentOfFieldViewType.SquareField;
			}

			if (option.AllianceChat == AllianceChatType.Undefined)
			{
				option.AllianceChat = Application.platform == RuntimePlatform.Android ? AllianceChatType.Flow : AllianceChatType.InputField;
			}

			if (option.AllianceGiftQuantity == AllianceGiftQuantityType.Undefined)
			{
				option.AllianceGiftQuantity = AllianceGiftQuantityType.Ten;
			}

			// Voice is made playable while the voice option has never been set.
			if (option.IsUninitializedVoicePlayable)
			{
				option.IsVoicePlayable = true;
			}

			// Social sign-in is turned off on PC at every start.
			if (ScreenSetting.IsPC)
			{
				option.IsSocialSignIn = false;
			}

			// Applied after the repairs, so the screen uses the corrected values.
			ScreenSetting.Resolution = option.Resolution;
			ScreenSetting.Fps = option.Fps;

			// Saving follows every repair above, so repaired values are stored.
			option.SaveClientConfig();
			AudioCategories.Bgm.Volume = option.BgmVolume;
			AudioCategories.SoundEffect.Volume = option.SeVolume;
			AudioCategories.Voice.Volume = option.VoiceVolume;
		}

		/// <summary>
		/// Android gets W480H800; every other platform gets W1080H1920.
		/// </summary>
		private ResolutionType GetDefaultResolution()
		{
			return Application.platform == RuntimePlatform.Android ? ResolutionType.W480H800 : ResolutionType.W1080H1920;
		}

		#endregion

		[System.Diagnostics.Conditional("NONE")]
		void EnableStackTraceCounterLog()
		{
		}

		/// <summary>
		/// Creates the scene-wide managers and registers each in the data bag, where pages and
		/// dialogs look them up by type. Order matters wherever a lookup depends on an earlier
		/// registration. The DramaManager must be registered before the back-key closer that reads
		/// it. The SocialController must be registered before InitializeNavigator fetches it.
		/// </summary>
		private void InitializeManagers(PageGroupNavigator navigator, GameModel game, IStorage storage, SemaphoreSlim semaphoreSlim, VibrationManager vibration, RecordingSetting recording)
		{
			PlatformInitializer.InitializeClipboard(this);

			this.SetDataBagValue(GetTorvatraAccount());
			// Payment keeps its key-value data under the Payment name, apart from the Login store
			// used in CreateGameModel.
			var platformKeyValueStorage = new Belsavio.Platforms.PlatformKeyValueStorage(_cacheStorage, _dataStorage, "Payment", null);
			// Receives the same semaphore as the API factory.
			PlatformInitializer.InitializePayment(this, platformKeyValueStorage, game, this.GetDataBagValue<TorvatraAccount>(), _exceptionHandler, semaphoreSlim, CreateMainSceneDialogGroup());

			var notification = new NotificationManager(game, CreateMainSceneDialogGroup(), vibration, recording);

			var resumeSynchronizer = new ResumeSynchronizer(this, game);

			var goldDialogManager = new GoldConsumptionDialogManager(game.Option);
			this.SetDataBagValue(goldDialogManager);

			var consumableDialogManager = new ConsumableUseDialogManager(this, game.Masters, game.Consumable, game.Jobs, game.PortableAccount, game.Repository.ValiantRepository.Hero, game.Repository.User, game.Repository.Current, game.Help);
			this.SetDataBagValue(consumableDialogManager);

			var watchtowerDialogManager = new WatchtowerDialogManager(this, game);
			this.SetDataBagValue(watchtowerDialogManager);

			var dramaManager = new DramaManager(base.GroupNavigator, game.Login, game.Quest, game.Jobs, this, this.GetDataBagValue<IDebugSettings>());
			this.SetDataBagValue(dramaManager);

			var boostDialogManager = new BoostDialogManager(DialogModelFactory);
			this.SetDataBagValue(boostDialogManager);

			this.SetDataBagValue<IClock>(AnimationClock);

			var collaborationCodeActivator = new CollaborationCodeActivator(game, DialogModelFactory);
			this.SetDataBagValue(collaborationCodeActivator);
			// Stricter than the dialog manager's own closer: any showing dialog refuses the key,
			// even one that could be closed externally. dramaManager1 is the DramaManager
			// registered just above.
			ExternallyClosed =
						CreateExternallyClosed((dramaManager1, dialogManager) =>
						{
							if (((ILoading)LoadingIndicator).IsLoading) return false;

							if (dramaManager1.IsPlaying) return false;

							if (dialogManager.IsShowing) return false;

							return true;
						});

			this.SetDataBagValue(this.GroupModelFactory);
			this.SetDataBagValue(this.DialogModelFactory);
			// The scene registers itself under the interfaces it implements, so consumers never
			// need the MainScene type.
			this.SetDataBagValue<IDialogManagerInfo>(this);
			this.SetDataBagValue<ILoading>(this.LoadingIndicator);
			this.SetDataBagValue<IScreenSetting>(this.ScreenSetting);
			this.SetDataBagValue<ISuspend>(this);
			this.SetDataBagValue<IPageNavigationTokenGetter>(this);
			var profileNavigator = new Belsavio.Controls.ProfileNavigator(this, game);
			this.SetDataBagValue(profileNavigator);
			var fieldPositionNavigatableDialogManager = new FieldPositionNavigatableDialogManager(this, game);
			this.SetDataBagValue(fieldPositionNavigatableDialogManager);
			var chatMessageMenuDialogManager = new ChatMessageMenuDialogManager(this, game);
			this.SetDataBagValue(chatMessageMenuDialogManager);
			// Reading AssetManager and AudioPlayer here creates them if they do not exist yet.
			this.SetDataBagValue<AssetManager>(AssetManager);
			this.SetDataBagValue<AudioPlayer>(AudioPlayer);
			var helpDialogManager = new HelpDialogManager(this, game.Help, base.GroupNavigator);
			this.SetDataBagValue(helpDialogManager);
			var valiantLevelupConfirmDialogManager = new ValiantLevelupConfirmDialogManager(this, game);
			this.SetDataBagValue(valiantLevelupConfirmDialogManager);
			var bookmarkDialogManager = new BookmarkDialogManager(this, game);
			this.SetDataBagValue(bookmarkDialogManager);
			var voiceManager = new VoiceManager(this, game, _soundManager);
			this.SetDataBagValue(voiceManager);
			var globalPositionManager = new Belsavio.Common.GlobalPositionManager(this, game);
			this.SetDataBagValue(globalPositionManager);
			var social = new SocialController(this, game);
			this.SetDataBagValue(social);
			var CommonSuppressibleDialogManager = new CommonSuppressibleDialogManager(game);
			this.SetDataBagValue(CommonSuppressibleDialogManager);
			this.SetDataBagValue(recording);
			var protocolActivationManager = new ProtocolActivationManager(this, game);
			this.SetDataBagValue(protocolActivationManager);
			var facebookController = new FacebookController(LoadingIndicator);
			this.SetDataBagValue(facebookController);
			var reportDetailNavigator = new ReportDetailNavigator(this, game);
			this.SetDataBagValue(reportDetailNavigator);
			this.SetDataBagValue(vibration);
			this.SetDataBagValue(new AutoFieldBossAttacker(this, game));
			this.SetDataBagValue(_runtimePermissionsDispatcher);

			// Kept in a field rather than in the data bag.
			_malwareChecker = new AndroidMalwareChecker(this, game);
		}

		/// <summary>ゲームモデルを作成して返します。</summary>
		private GameModel CreateGameModel(SemaphoreSlim semaphoreSlim)
		{
			// Builds the HTTP client and the API factory, then creates the game model through
			// GameModelCreator with the storages, push controller, reachability observer and
			// manufacturer. Finally it hooks up loading state and city nodes.
			string loginServerUrl = _config.LoginServerUrl;
			bool retryIfFailed = true;

			HttpClientBase client;

			AdaptiveInterval retryInterval = new AdaptiveInterval(TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(60));
			System.Net.CookieContainer cookieContainer = null;

			client = new WelneLio.Http.WwwHttpClient(retryInterval, cookieContainer);

			// The "Mock" resource target runs against the program's own in-process server.
			IApiFactory apiFactory = _config.ResourceTarget == "Mock" ? new Belsavio.Mock.ApiFactory() : (IApiFactory)new ApiFactory
				(
					loginServerUrl,
					retryIfFailed,
					ConfirmRetryAsync,
					ex => _exceptionHandler.Handle(ex.Exception),
					client,
					semaphoreSlim
				);
			// Added to Disposables so it is released with the scene; it receives the one-second
			// interval defined above.
			var networkReachabilityObserver = new NetworkReachabilityObserver(NetworkReachabilityObservationInterval, this.SynchronizationContext);
			this.Disposables.Add(networkReachabilityObserver);

			string termLocalizedKeyIssueToken = string.Empty;
			GameModel game = GameModelCreator.CreateGameModel(apiFactory, _config, GetDeviceModel(), _redundantStorage, new PlatformKeyValueStorage(_cacheStorage, _dataStorage, "Login", termLocalizedKeyIssueToken), this.PushNotification, networkReachabilityObserver, GetManufacturer());
			// The model's loading-state changes drive the shared loading indicator, which the
			// back-key closers also check.
			game.LoadingStateChanged.Subscribe(r => LoadingIndicator.Loading(r));
			// Needs both text assets under Resources; if one is missing, Load returns null and the
			// .text read throws.
			InitializeCityNodes(game);
			return game;
		}

		/// <summary>
		/// Any failure while reading the Android build class yields null as the manufacturer.
		/// </summary>
		private string GetManufacturer()
		{
			try
			{
				using (var classWrapper = new AndroidBuildClassWrapper())
				{
					return classWrapper.Manufacturer;
				}
			}
			catch
			{
				// JNIの問題は調査の対象に加えないことにしたので握りつぶす
				return null;
			}
		}

		private void InitializeCityNodes(GameModel gm)
		{
			var walkerNodeJsonAsset = Resources.Load<TextAsset>("City/Nodes/WalkerNodes");
			var bonusNodeJsonAsset = Resources.Load<TextAsset>("City/Nodes/BonusNodes");
			gm.City.CityNpc.InitializeNodes(walkerNodeJsonAsset.text, bonusNodeJsonAsset.text);
		}

		/// <summary>再試行確認を表示する。再試行を待って True を返す。</summary>
		internal Task<bool> ConfirmRetryAsync(ConfirmRetryArg arg)
		{
			// Decides on the scene's synchronization context, posting to it only when called from
			// elsewhere, because the decision may show a dialog.
			return SynchronizationContext.PostIfNotCurrentAsync(x => ConfirmRetryAsyncInternal(x), arg);
		}

		/// <summary>
		/// Rules are checked in order, and the first match decides: session renewal, then a silent
		/// network retry, then the no-retry cases, then silent retries for unnamed calls and first
		/// attempts, and finally a user dialog.
		/// </summary>
		private Task<bool> ConfirmRetryAsyncInternal(ConfirmRetryArg arg)
		{
			Exception ex = arg.Exception;
			// 認証エラー
			var applicationException = ex as Belsavio.DataModels.ApplicationException;
			// An expired session is renewed and the call retried, whatever the attempt count.
			if (applicationException != null && applicationException.Type == Belsavio.DataModels.ApplicationErrorType.ExpiredSessionId)
			{
				return _game.Login.ResessionAsync().OnSuccess(() => true);
			}

			// リトライ回数が少ない場合はリトライ、再接続
			if (arg.RetryCount <= 2)
			{
				var httpException = ex as HttpClientException;
				if (httpException != null)
				{
					if (httpException.ExceptionType == HttpClientExceptionType.NetworkReachability)
					{
						// 再接続は少し遅らせて行う
						return Task.Delay(TimeSpan.FromSeconds(1)).OnSuccess(() => true);
					}
				}
			}

			// 自動再送しない
			if (!IsRetryableException(ex) || _noRetryApiMethodNames.Contains(arg.MethodName))
			{
				// リトライしない
				return Task.FromResult(false);
			}

			// Only timeouts and deserialization failures pass the check above, and Poll and
			// LogUnexpectedException are never retried.
			string name = arg.MethodName;
			if (String.IsNullOrEmpty(name))
			{
				// A call without a method name is retried without asking.
				return Task.FromResult(true);
			}

			// 初回の呼び出しも再送確認をしない
			if (arg.RetryCount <= 1)
			{
				// Example: a timeout on attempt 1 is retried silently; on attempt 2 and later the
				// dialog is shown.
				return Task.FromResult(true);
			}

			// ユーザー確認ダイアログ

			var group = CreateMainSceneDialogGroup();
			string message = ScriptLocalization.TermDefinition.TimeoutError;
			// Development builds append the exception chain to the message.
			if (_game.Config.UnderDevelopment)
			{
				message += "\n" + ex.GetMessageWithInternalExceptions();
			}

			// The dialog has a single Retry button and its result is ignored. Closing it always
			// yields true, so the user can delay the retry but not refuse it.
			return group.ShowConfirmationMessageAsync(message, CommonDialogMode.Ok, new DialogCreationOptions(OverlayCanvas.gameObject), new[] { ScriptLocalization.TermDefinition_MainScene.Retry }).OnSuccess(() => true);
		}

		/// <summary>
		/// Timeouts, and HTTP failures whose inner exception is a JSON deserialization error, count
		/// as retryable; any other exception does not.
		/// </summary>
		private static bool IsRetryableException(Exception ex)
		{
			// タイムアウトの時は確認ダイアログを出す
			if (ex.IsTimeout())
				return true;
			// デシリアライズ失敗も確認ダイアログを出す
			if (ex is HttpClientException && ex.InnerException is JsonDeserializerException)
				return true;

			return false;
		}

		/// <summary>
		/// Each call creates a new dialog group on the upper panel, with no cancellation.
		/// </summary>
		private DialogGroup CreateMainSceneDialogGroup()
		{
			var dialog = DialogManager.Create(ScreenSetting.UpperPanel.gameObject, ScreenSetting.UpperPanel.gameObject, CancellationToken.None, 10);
			return dialog;
		}

		private void ClearNotificationServices()
		{
		}

		public AudioPlayer AudioPlayer
		{
			get
			{
				// Created on first read with a CRI engine on the sound manager object; sounds come
				// from AssetManager.Sounds.
				var engine = _audioPlayer ?? (_audioPlayer = new AudioPlayer(new AudioEngineCri(_soundManager)
				{
					ResourceProvider = AssetManager.Sounds
				}));
				return engine;
			}
		}


		private void CreateDebugButton(GameModel game)
		{
			var template = Resources.Load<GameObject>("Development/DebugButton");
			var component = template.Create<DebugInfoView>(OverlayCanvas.gameObject);
			var fpsComponent = component.gameObject.GetComponent<FramePerSecond>(); // FramePerSecond が付いていない場合は null になる
			var model = new DebugInfoViewModel(game, fpsComponent, null);
			component.DataContext = model;
			this.SetDataBagValue<IDebugSettings>(model);
		}

		#endregion MonoBehaviour

		/// <summary>デバイスのモデル名を返す</summary>
		private static string GetDeviceModel()
		{
			return SystemInfo.deviceModel;
		}

		/// <summary>コロシアム転送状態の場合は true を返す</summary>
		internal bool IsColosseumTeleporting()
		{
			// Missing colosseum info counts as not teleporting.
			var info = _game.Repository.ColosseumInfo.Item;
			if (info == null)
				return false;
			return info.IsTeleporting;
		}

		/// <summary>コロシアム滞在期限切れ時の処理</summary>
		void OnVisitingHasExpired(ColosseumInfo info)
		{
			// Runs as a background coroutine that nothing awaits.
			WelneLio.TaskHelper.StartCoroutine(OnVisitingHasExpiredIterator(info), null).FireAndForget();
		}

		IEnumerator OnVisitingHasExpiredIterator(ColosseumInfo info)
		{
			// The player is logged out before the explanation is shown, then taken to the
			// ColosseumTeleport page group.
			_game.Login.Logout(true);
			var dialogGroup = CreateMainSceneDialogGroup();
			var description = info.ColosseumStateForUser.GetVisitingHasExpiredDescription();
			yield return dialogGroup.ShowConfirmationMessageAsync(description, CommonDialogMode.Ok, new DialogCreationOptions(OverlayCanvas.gameObject));
			yield return GroupNavigator.NavigateAsync("ColosseumTeleport");
		}

		/// <summary>The scene's own dialog group, above every page.</summary>
		public DialogGroup NativeDialogGroup => CreateMainSceneDialogGroup();

		/// <summary>Runs the posted network jobs one after another.</summary>
		public NetworkScheduler CommonNetworkScheduler { get; } = new NetworkScheduler();

		/// <summary>The term's text in the current language.</summary>
		public string Translate(string term) => term.Localize();

		/// <summary>A message with an Ok button on the current page's dialog group.</summary>
		public Task<bool> OpenInfoDialog(string title, string message)
		{
			// Resolves with the dialog's bool result.
			return this.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<bool>(new CommonDialogModel(title, message, CommonDialogMode.Ok, null));
		}

		/// <summary>The yes/no dialog on the current page's dialog group; onResult gets true for Yes.</summary>
		public IEnumerator OpenYesNoDialog(string title, string message, Action<bool> onResult, IEnumerable<string> buttonLabels)
		{
			// If the dialog task faults, reading Result throws and onResult is not called.
			var task = this.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<bool>(new CommonDialogModel(title, message, CommonDialogMode.YesNo, buttonLabels));
			yield return task.AsCoroutine();
			onResult(task.Result);
		}

		/// <summary>The profile dialogs.</summary>
		public ResourceHolder ProfileRes { get; } = new ResourceHolder()
			.Add("ProfileDialog", () => new Belsavio.Common.Profile.ProfileDialogModel())
			.Add("NpcProfileDialog", () => new Belsavio.Common.Profile.NpcEmpireProfileDialogModel())
			.Add("ProfileSearchDialog", () => new Belsavio.Common.Profile.UserSearchDialogModel())
			.Add("CapturedValiantsDialog", () => new Belsavio.Common.Profile.CapturedValiantsDialogModel())
			.Add("EffectiveTitleAssignmentConfirm", () => new Belsavio.Pages.Profile.ProfileEffectiveTitleAssignmentDialogModel());

		/// <summary>The player's territory contract, as the dialogs last got it from the game.</summary>
		public ModelValue<TerritoryContract> ContractModel { get; } = new ModelValue<TerritoryContract>();

		/// <summary>The player's alliance, as the dialogs last got it from the game.</summary>
		public ModelValue<AllianceDetail> AllianceModel { get; } = new ModelValue<AllianceDetail>();

		/// <summary>
		/// Built on the first read of Users, from _game.
		/// </summary>
		SceneUsers _users;

		/// <summary>The users the scene knows beside the player.</summary>
		public SceneUsers Users => _users ?? (_users = new SceneUsers(_game));

		/// <summary>Runs the load with the loading indicator on until it ends.</summary>
		public async Task FriendPaging(Func<Task> load)
		{
			// The finally block turns the indicator off even when load throws; the exception still
			// reaches the caller.
			LoadingIndicator.Loading(true);
			try { await load(); }
			finally { LoadingIndicator.Loading(false); }
		}

		/// <summary>The world that a transmigration leads to.</summary>
		public Task<World> LoadWorldAsync() => _game.Consumable.GetWorldAsync(CancellationToken.None);

		SceneAccount _account;

		/// <summary>
		/// Built on first read. The watchtower model reads _game only when its factory runs.
		/// </summary>
		ResourceHolder _commonRes;

		/// <summary>The dialog models shared by the pages, by name.</summary>
		public ResourceHolder CommonRes => _commonRes ?? (_commonRes = new ResourceHolder()
			.Add("WatchtowerDialog", () => new Belsavio.Common.Watchtower.WatchtowerDialogModel(_game.Jobs, _game.Repository.BuildingRepository)));

		/// <summary>The player's account-wide dialogs.</summary>
		public SceneAccount Account => _account ?? (_account = new SceneAccount(this));

		/// <summary>
		/// Thin wrapper over the scene's current-page dialog group; Account creates it once.
		/// </summary>
		public class SceneAccount
		{
			readonly MainScene _main;

			public SceneAccount(MainScene main) { _main = main; }

			/// <summary>The item calculator of the model on the current page; true when an item was used.</summary>
			public Task<bool> OpenConsumableCalculatorAsync(ConsumableUseDialogModel model, CancellationToken ct)
			{
				// Only ConsumableUseDialogResult.Used maps to true; any other result gives false.
				return _main.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<ConsumableUseDialogResult>(model, ct)
					.OnSuccess(r => r == ConsumableUseDialogResult.Used);
			}
		}
	}
}
