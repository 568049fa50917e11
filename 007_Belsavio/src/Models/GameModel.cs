using GeneratedCommon;
using LibMrs;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models.Children;
using WelneLio.Storage;
using WelneLio.Common;
using System;
using System.Linq;
using System.Net.Http;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Collections.Generic;
using GeneratedCommon.Api;
using GeneratedCommon.Tasks;
using System.Reactive.Linq;


namespace Belsavio.Models
{
	public class GameModel : IDisposable
	{
		CacheMasterRepository _cacheMasters;
		CompositeDisposable _disposables;
		IStorage _masterStorage;
		ILoginState _loginState;
		ITrackingIdManager _tracking;
		/// <summary>
		/// API names listed here never toggle the loading indicator; entries must carry the "Async"
		/// suffix because IsLoadingTargetApi appends it to the method name before the lookup.
		/// </summary>
		readonly HashSet<string> _apisExcludingLoadingIndicator = new HashSet<string>
		{
			nameof(IAdminToolsApi.LogUnexpectedExceptionAsync),
			"GetAllianceAchievementsForAlliancePageAsync",
			"GetAllianceAchievementsForAllianceProfilePageAsync",
			nameof(IAllianceApi.GetAllianceHelpRequestsAsync),
			"GetCrystalCastleReinforcementInfoAsync",
			"GetFieldBossHelpRequestsAsync",
			"GetReinforcementInfoAsync",
			"GetSentRallyAttackDetailAsync",
			"OpenAllianceGiftsAsync",
			nameof(ICityApi.ReadCityBonusSneakerAsync),
			nameof(ICityApi.ReadCityWalkerAsync),
			"GetFieldBossAdditionalInfoAsync",
			nameof(IFieldApi.GetFieldDetailsAsync),
			nameof(IJobApi.GetJobCompletionInfoAsync),
			nameof(IJobApi.SynchronizeJobCompletionAsync),
			nameof(IRankingEventApi.ReadRankingEventProgressAsync),
			nameof(IRankingEventApi.UpdateRankingEventsAsync),
			nameof(IReportApi.ReadReportsAsync),
			"PollAsync",
			nameof(IUpdateApi.SynchronizeTimeAsync),
			nameof(IWarEventApi.UpdateWarEventAsync),
			"SynchronizeColosseumTeleportAsync",
			"SynchronizeRecommendedLineupAsync",
			nameof(IColosseumRankingEventApi.GetColosseumRankingEventOutlineAsync),
			nameof(IColosseumRankingEventApi.GetColosseumRankingEventProgressAsync),
			"RequestTokenAsync",
		};
		/// <summary>
		/// Emits true when a tracked request starts and false when its response arrives, so
		/// subscribers see one true/false pair per indicator-eligible call.
		/// </summary>
		Subject<bool> _LoadingStateChanged = new Subject<bool>();

		public GameConfig Config { get; }
		public ApplicationInfo AppInfo { get; }
		public MasterRepository Masters { get => _cacheMasters; }


		IEnumerable<ChildModelBase> _children;
		Subject<Null> _loggedIn = new Subject<Null>();
		Subject<Null> _loggingOut = new Subject<Null>();

		internal IStorage Storage { get; }



		public GameModel(GameConfig configModel, ApplicationInfo appInfo, IStorage rootStorage, IStorage masterStorage, string loginToken, IApiFactory factory, INetworkReachabilityObserver networkReachabilityObserver)
			: this(configModel, appInfo, rootStorage, masterStorage, new MemoryLoginState { LoginToken = loginToken }, new DummyLoginHistoryModel(), new MemorylessTrackingIdManager(), factory,networkReachabilityObserver,new GeneratedCommon.Serialization.Json.JsonSerializerFactory())
		{
		}

		/// <summary>
		/// The start's form: login state, history and tracking id kept in one key-value storage; the
		/// masters in the root storage.
		/// </summary>
		public GameModel(GameConfig configModel, ApplicationInfo appInfo, IStorage rootStorage, IKeyValueStorage loginStorage, IApiFactory factory, INetworkReachabilityObserver networkReachabilityObserver, GeneratedCommon.Serialization.ISerializerFactory masterSerialzier)
			: this(configModel, appInfo, rootStorage, rootStorage, new LoginState(loginStorage), new LoginHistoryModel(loginStorage), new TrackingIdManager(loginStorage), factory, networkReachabilityObserver, masterSerialzier)
		{
		}

		/// <summary>
		/// Wires every dependency before Initialize runs, because Initialize reads ApiFactory,
		/// AppInfo and the storages through these fields.
		/// </summary>
		GameModel(GameConfig configModel, ApplicationInfo appInfo, IStorage rootStorage, IStorage masterStorage, ILoginState loginState, ILoginHistoryModel loginHistory, ITrackingIdManager tracking, IApiFactory factory, INetworkReachabilityObserver networkReachabilityObserver, GeneratedCommon.Serialization.ISerializerFactory masterSerialzier)
		{
			_disposables = new CompositeDisposable();

			// LibMrs is started here and disposed in Dispose, so its lifetime matches this model.
			LibMrs.Manager.Instance.Start().FireAndForget();

			Config = configModel;
			AppInfo = appInfo;
			Storage = rootStorage;
			_masterStorage = masterStorage;
			_loginState = loginState;
			_tracking = tracking;
			LoginHistory = loginHistory;

			ApiFactory = factory;

			Initialize(factory, masterSerialzier, networkReachabilityObserver);
		}

		void Initialize(IApiFactory factory, GeneratedCommon.Serialization.ISerializerFactory masterSerialzier, INetworkReachabilityObserver networkReachabilityObserver)
		{
			// マスター系のイベント検知
			_cacheMasters = new CacheMasterRepository(
				ApiFactory.Api,
				_masterStorage.OpenFolder("BinaryMasters"),
				masterSerialzier,
				v => new GetMastersOption(v, AppInfo.LanguageCode())
			);

			// Requesting and Responded both go through IsLoadingTargetApi, so any call that raises
			// true also raises the matching false.
			ApiFactory.Api.Requesting.Subscribe(r =>
			{
				if (IsLoadingTargetApi(r)) _LoadingStateChanged.OnNext(true);
			});
			ApiFactory.Api.Responded.Subscribe(r =>
			{
				if (IsLoadingTargetApi(r)) _LoadingStateChanged.OnNext(false);
			});


			// Repository must exist before LoginModel and the binding below, which both receive
			// it.
			Repository = new SyncRepository(_cacheMasters);

			// Login関連イベントの生成
			Login = new LoginModel(
				_loginState,
				_tracking,
				this.Api,
				this.Api,
				_cacheMasters,
				Repository,
				Config,
				AppInfo,
				Storage,
				LoginHistory,
				this.RaiseLoggedInToChildren,
				this.RaiseLoggingOutToChildren,
				_LoadingStateChanged
			);

			Polling = new PollingModel(
				this.Api,
				this
			);

			// Apiの取得レスポンスをマスターリポへ登録する
			仮.Bind(ApiFactory.Api, Repository, _cacheMasters);

			// モデル作成
			CreateChildren();

			// Kept in _disposables so Dispose stops reconnect attempts after this model is torn
			// down.
			_disposables.Add(
				networkReachabilityObserver.NetworkReachabilityChanged.Subscribe(x => OnNetworkReachabilityChanged(x))
			);
		}

		public void ClearMasterStorage()
		{
			_cacheMasters.ClearStorage();
		}

		public void Dispose()
		{
			LibMrs.Manager.Instance.Dispose();
			_disposables.Dispose();
		}

		public IApiFactory ApiFactory { get; }
		internal IApi Api => ApiFactory.Api;
		/// <summary>
		/// The field serialization mode comes from master data, so masters must be loaded before
		/// this is called.
		/// </summary>
		internal IFieldRealtimeApi CreateFieldApi(string serverUrl, int userId) => ApiFactory.CreateFieldApi(serverUrl, userId, Masters.SmallMasterStaticGameSettings.FieldSerializationMode);

		public void SetLoginToken(string loginToken)
		{
			Login.UpdateLoginToken(loginToken);
		}

		/// <summary>
		/// A request that asks to suppress the indicator wins over the name list; otherwise an
		/// excluded name returns false and every other call returns true.
		/// </summary>
		bool IsLoadingTargetApi(ApiClientMessage args)
		{
			if (args.RequestContent is IShowingIndicatorRequest request && request.IsSuppressIndicator == true) return false;
			if (_apisExcludingLoadingIndicator.Contains(args.MethodName + "Async")) return false;

			return true;
		}

		public IObservable<bool> LoadingStateChanged => _LoadingStateChanged;

		/// <summary>
		/// Failures while reporting an exception are swallowed so the logging path can never throw
		/// a second error to the caller.
		/// </summary>
		public async Task LogUnexpectedException(UnexpectedExceptionLog log)
		{
			try
			{
				await Api.LogUnexpectedExceptionAsync(log);
			}
			catch
			{
			}
		}

		public LoginModel Login { get; private set; }
		public ILoginHistoryModel LoginHistory { get; }
		public PollingModel Polling { get; private set; }
		public CityModel City { get; private set; }
		public SoldierModel Soldier { get; private set; }
		public ValiantModel Valiant { get; private set; }
		public FieldModel Field { get; private set; }
		public QuestModel Quest { get; private set; }
		public PlayerMissionModel PlayerMission { get; private set; }
		public AllianceModel Alliance { get; private set; }
		public JobModel Jobs { get; private set; }
		public ConsumableInventoryModel Consumable { get; private set; }
		public InventoryModel Inventory { get; private set; }
		public ChatModel Chat { get; private set; }
		public NotificationModel Notification { get; private set; }
		public BadgeModel Badge { get; private set; }
		public ReportModel Report { get; private set; }
		public ResearchModel Research { get; private set; }
		public EventModel Event { get; private set; }
		public RankingModel Ranking { get; private set; }
		public SmithyModel Smithy { get; private set; }
		public ShopModel Shop { get; private set; }
		public ProfileModel Profile { get; private set; }
		public AnnouncementModel Announcement { get; private set; }
		public OptionModel Option { get; private set; }
		public BlacklistModel Blacklist { get; private set; }
		public PaymentModel Payment { get; private set; }
		public HelpModel Help { get; private set; }
		public PortableAccountModel PortableAccount { get; private set; }
		public BookmarkModel Bookmark { get; private set; }
		public LoginBonusModel LoginBonus { get; private set; }
		public PointShopModel PointShop { get; private set; }
		public InvitationModel Invitation { get; private set; }
		public CollaborationModel Collaboration { get; private set; }
		public ColosseumTeleportModel ColosseumTeleport { get; private set; }
		public ColosseumRankingEventModel ColosseumRankingEvent { get; private set; }
		public TroopsSuiteModel TroopsSuiteModel { get; private set; }
		public VipModel VipModel { get; private set; }
		public GalleryModel Gallery { get; private set; }
		public TroopsModel Troops { get; private set; }
		public ExpeditionModel Expedition { get; private set; }

		/// <summary>
		/// Each child is assigned to its property and handed to ChildModelBase.Initialize in the
		/// same expression; RaiseLoggedInToChildren and RaiseLoggingOutToChildren later visit the
		/// returned sequence.
		/// </summary>
		void CreateChildren()
		{
			_children = ChildModelBase.Initialize(this, new ChildModelBase[]
			{
				City = new CityModel(),
				Soldier = new SoldierModel(),
				Valiant = new ValiantModel(),
				Field = new FieldModel(),
				Quest = new QuestModel(),
				PlayerMission = new PlayerMissionModel(),
				Alliance = new AllianceModel(),
				Jobs = new JobModel(),
				Consumable = new ConsumableInventoryModel(),
				Inventory = new InventoryModel(),
				Chat = new ChatModel(),
				Notification = new NotificationModel(),
				Badge = new BadgeModel(),
				Report = new ReportModel(),
				Research = new ResearchModel(),
				Event = new EventModel(),
				Ranking = new RankingModel(),
				Smithy = new SmithyModel(),
				Shop = new ShopModel(),
				Profile = new ProfileModel(),
				Announcement = new AnnouncementModel(),
				Option = new OptionModel(),
				Blacklist = new BlacklistModel(),
				Payment = new PaymentModel(),
				Help = new HelpModel(),
				PortableAccount = new PortableAccountModel(),
				Bookmark = new BookmarkModel(),
				LoginBonus = new LoginBonusModel(),
				PointShop = new PointShopModel(),
				Invitation = new InvitationModel(),
				Collaboration = new CollaborationModel(),
				ColosseumTeleport = new ColosseumTeleportModel(),
				ColosseumRankingEvent = new ColosseumRankingEventModel(),
				TroopsSuiteModel = new TroopsSuiteModel(),
				VipModel = new VipModel(),
				Gallery = new GalleryModel(),
				Troops = new TroopsModel(),
				Expedition = new ExpeditionModel(),
			});
		}

		/// <summary>
		/// Null colosseum info counts as not teleporting.
		/// </summary>
		bool IsWorldTeleporting
		{
			get => Repository.ColosseumInfo.Item?.IsTeleporting ?? false;
		}

		/// <summary>
		/// Polling is notified before the children, and the public LoggedIn event fires only after
		/// every child has handled the response.
		/// </summary>
		void RaiseLoggedInToChildren(GetLoginDataResponse res)
		{
			// テレポート中に受信したログイン情報をAPI叩く側に伝える必要がないため止める
			if (IsWorldTeleporting) return;
			Polling.OnLoggedIn();
			foreach (var child in _children)
			{
				child.RaiseLoggedIn(res);
			}
			_loggedIn.OnNext(null);
		}

		/// <summary>
		/// Polling and children are notified first, then every in-flight request is cancelled, and
		/// LoggingOut fires last.
		/// </summary>
		void RaiseLoggingOutToChildren()
		{
			Polling.OnLoggingOut();
			foreach (var child in _children)
			{
				child.RaiseLoggingOut();
			}

			ApiFactory.Client.CancelAll();

			_loggingOut.OnNext(null);
		}

		public SyncRepository Repository { get; private set; }

		public IObservable<Null> LoggedIn => _loggedIn;
		public IObservable<Null> LoggingOut => _loggingOut;


		/// <summary>
		/// Does nothing when not logged in. With stopPolling, polling stays suspended until the
		/// sync finishes, and chat reconnects only after the suspension is released.
		/// </summary>
		public async Task SynchronizeAsync(bool stopPolling = false)
		{
			Exception exception = null;
			try
			{
				if (Login.IsLoggedIn)
				{
					using (stopPolling ? Polling.Suspend() : null)
					{
						// Pending job-completion and event-update checks are cancelled so they do
						// not run alongside the full sync.
						Jobs.CancelCheckJobCompletion();

						Event.CancelUpdateEvents();

						await SynchronizeAsyncInternal();
					}

					// ログイン機会に遅延通信していたチャットメッセージを受信する
					if (stopPolling)
					{
						Chat.Reconnect();
					}
				}
			}
			catch (Exception e)
			{
				exception = e;
			}

			// The exception is caught and thrown again outside the try, after the using block has
			// already resumed polling.
			if (exception != null) throw exception;
		}

		/// <summary>
		/// Any state other than NotReachable, including a change between reachable types, triggers
		/// a chat reconnect.
		/// </summary>
		private void OnNetworkReachabilityChanged(NetworkReachability nr)
		{
			if (nr == NetworkReachability.NotReachable) return;

			// NotReachable以外であれば再接続を試行する。
			Chat.Reconnect();
		}

		public async Task SynchronizeTimeAsync()
		{
			// 時刻を最新に
			await Api.SynchronizeTimeAsync();
		}

		/// <summary>
		/// The time sync runs after the state sync so the server clock is fresh for the data just
		/// received.
		/// </summary>
		async Task<SyncResult> SynchronizeAsyncInternal()
		{
			var res = await Api.SynchronizeAsync();
			var syncResult = res.SyncResult;

			// 時刻を最新に
			await Api.SynchronizeTimeAsync();

			return syncResult;
		}

		/// <summary>
		/// ExpirationExtensions.Eternal の おそれがあるため、サーバー時刻を渡すこと。
		/// </summary>
		public TimeSpan? GetRemainderTime(DateTimeOffset serverTime)
		{
			if (serverTime == ExpirationExtensions.Eternal) return null;
			return serverTime - Repository.Time.CurrentServerTime;
		}

		/// <summary>What the client knows of the field.</summary>
		public FieldModel FieldInformation => Field;
	}
}
