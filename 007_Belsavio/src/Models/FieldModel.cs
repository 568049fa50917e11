/*
 * Manages the field (world map) for the logged-in player. It builds field layout models from
 * terrain data and a FieldObjectUpdater connected to a per-world field server, and wraps field,
 * alliance and world API calls such as marches, rallies, scouting and field boss requests. One
 * updater task for the present world is cached in _fieldObjectUpdaterTask together with its
 * cancellation source. It is created on demand by GetPresentWorldFieldLayoutModelAsync and torn
 * down by DisposeFieldObjectUpdater whenever the layout settings, the march line option or the
 * login session change. Field boss marches are also counted per hour, and a ConcernOfRobot signal
 * is raised from those counts.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using WelneLio;
using WelneLio.Diagnostics;
using WelneLio.Inventories;
using Belsavio.Models.Notifications;
using Belsavio.Models.Notifications.Requests;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using IntRange = Belsavio.DataModels.IntRange;
using Belsavio.Models.Field;
using System.Diagnostics.Contracts;
using Belsavio.Pages.Field;
using System.Reactive.Threading.Tasks;
using GeneratedCommon.Rts;

namespace Belsavio.Models
{
	/// <summary>
	/// Child model of the parent session model. Nearly all state is read through Parent, so members
	/// are only meaningful after login.
	/// </summary>
	public class FieldModel : ChildModelBase
	{
		/// <summary>
		/// Fixed 48 by 48 map bounds used instead of the world terrain size while the single-player
		/// tutorial is active.
		/// </summary>
		public static readonly IntRange TutorialFieldRange = new IntRange(x1: 0, y1: 0, x2: 48, y2: 48);
		/// <summary>
		/// Shared updater for the present world. It stays null until first requested, and it is
		/// reset to null on disposal so the next request builds a new one.
		/// </summary>
		private Task<FieldObjectUpdater> _fieldObjectUpdaterTask;
		/// <summary>
		/// Cancels the in-flight updater creation. It is replaced together with
		/// _fieldObjectUpdaterTask.
		/// </summary>
		private CancellationTokenSource _fieldObjectUpdaterCts;
		/// <summary>
		/// Terrain id passed to the terrain loader in place of the world's own terrain while the
		/// tutorial is active.
		/// </summary>
		private const int TutorialTerrainId = 99999;

		// Props
		private IFieldApi Api => Parent.Api;
		private IAllianceApi AllianceApi => Parent.Api;
		private IWorldApi WorldApi => Parent.Api;
		private SyncRepository Repository => Parent.Repository;
		private MasterRepository Masters => Parent.Masters;
		private User Player => Repository.User.Item;
		internal ICurrentRepository Current => Repository.Current;
		public UserRepository UserRepository => Repository.UserRepository;
		internal OffenseSoldierRepository OffenseSoldierRepository => Repository.OffenseSoldierRepository;
		internal ValiantRepository ValiantRepository => Repository.ValiantRepository;
		private CityAbility CityAbility => Repository.CityAbility;
		private JobModel Jobs => Parent.Jobs;
		/// <summary>
		/// Marches owned by the player, found by matching the outline's user id against the player
		/// id.
		/// </summary>
		private IEnumerable<JobMarch> JobMarchsWithoutRally => Jobs.Repository.Jobs.Items.OfType<JobMarch>().Where(x => x.UserOutline.Id == Player.Id);
		private IEnumerable<Job> SelfOrAlliedJobs => Jobs.Repository.Jobs.Items.Where(x => x.Relationship is UserRelationship.Self or UserRelationship.Allied);
		public IEnumerable<RallyPreparationDurationMaster> RallyPreparationDurationMasters => Masters.Operation.RallyPreparationDurationMasters;
		public INotifyItemChangedItem<Valiant> Hero => ValiantRepository.Hero;
		public IEnumerable<InventoryItemHolder<Soldier>> OffenseSoldiers => OffenseSoldierRepository.Soldiers.GetItemHolders();
		public SmallMasterOperation OperationMaster => Parent.Masters.Operation;
		private World PresentWorld => Repository.World.Item;
		public double ScoutSpeed => OperationMaster.ScoutSpeed;

		/// <summary>
		/// Master value scaled down by 10000, so a coefficient of 2500 yields 0.25.
		/// </summary>
		public double GetChargeCoinPayloadRatio() => OperationMaster.ChargeCoinPayloadCoefficient / 10000d;
		public Position CityPosition => Repository.CityPosition.Item;
		internal TerrainMaster WorldTerrain => Repository.WorldTerrain;
		public FieldBossRecommendaterSetting FieldBossRecommendaterSetting { get; private set; }
		public FieldLayoutSettings FieldLayoutSettings { get; private set; }

		/// <summary>
		/// Reference comparison. Passing the same settings object keeps the current updater, while
		/// a different object drops it because it was built for the old Dimention.
		/// </summary>
		public void ResetFieldLayout(FieldLayoutSettings fieldLayoutSettings)
		{
			if (FieldLayoutSettings == fieldLayoutSettings) return;

			DisposeFieldObjectUpdater();

			FieldLayoutSettings = fieldLayoutSettings;
		}

		/// <summary>
		/// Does nothing when no updater has been requested yet. Otherwise it waits for creation and
		/// then calls Resession before Reload on the shared updater.
		/// </summary>
		public async Task ReloadPresentWorldFieldObjectAsync()
		{
			if (_fieldObjectUpdaterTask is not null)
			{
				var updater = await _fieldObjectUpdaterTask;
				updater.Resession();
				updater.Reload();
			}

		}

		/// <summary>
		/// Moves the shared updater to the player's city position using ForceDifference mode. It
		/// does nothing if no updater exists.
		/// </summary>
		public async Task InitializePresentWorldFieldPositionAsync()
		{
			if (_fieldObjectUpdaterTask is not null)
			{
				var updater = await _fieldObjectUpdaterTask;
				var playerPosition = UserRepository.CityPosition.Item.AsVector();
				updater.UpdatePosition(playerPosition, FieldObjectUpdater.UpdateMode.ForceDifference);
			}
		}

		/// <summary>
		/// Returns null when the settings have no terrain loader. Otherwise it reuses or creates
		/// the shared updater and builds a layout model around it.
		/// </summary>
		public async Task<FieldLayoutModel> GetPresentWorldFieldLayoutModelAsync(PositionVector initialModelPosition, CancellationToken ct, FieldLayoutDisplayOptionsAfterTransition options = null)
		{
			var settings = FieldLayoutSettings;
			if (settings.TerrainLoader is null)
			{
				return null;
			}
			// A new updater is needed when none exists or when the previous creation finished by
			// faulting or cancelling. A task that is still running or that succeeded is reused.
			if (_fieldObjectUpdaterTask is null || (_fieldObjectUpdaterTask.IsCompleted && _fieldObjectUpdaterTask.Status != TaskStatus.RanToCompletion))
			{
				DisposeFieldObjectUpdater();

				_fieldObjectUpdaterCts = new CancellationTokenSource();
				_fieldObjectUpdaterTask = CreateFieldObjectUpdater(FieldLayoutSettings.Dimention, PresentWorld, options, IsTutorialWorld, _fieldObjectUpdaterCts.Token);
			}

			var world = PresentWorld;
			var position = initialModelPosition;
			var updater = await _fieldObjectUpdaterTask;
			var layoutModel = await CreateFieldLayoutModelAsync(world, position, updater, options);
			// The model borrows the shared updater, so it is marked as not disposable. Its
			// lifetime is ended only through DisposeFieldObjectUpdater.
			layoutModel.IsUpdaterDisposable = false;
			return layoutModel;
		}

		protected override void OnLoggedIn(GetLoginDataResponse loginData)
		{
			// Forwards changes of the world Barrier ability to NoWarChanged subscribers.
			this.Disposables.Add(Parent.Repository.WorldAbilityChanged(ParameterCode.Barrier).Subscribe(isNoWar => _noWarChanged.OnNext(isNoWar)));
			ConnectionTimeout = new AdaptiveInterval(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(60));
			// Cached field server URLs and the stored scale belong to the previous session, so
			// they are cleared on each login.
			_fieldServerUrlCache.Clear();
			FieldScale = null;
			// The updater is built with the current march line count, so changing that option
			// drops it and the next request rebuilds it.
			Disposables.Add(Parent.Option.MarchLineChanged.Subscribe(() => DisposeFieldObjectUpdater()));
			// Each new hourly key in the field boss march statistics runs CheckRobot. When it
			// returns true, ConcernOfRobot fires.
			Disposables.Add(_marchFieldBossStatistics.KeyAdded.Where(_ => CheckRobot()).Subscribe(x => _concernOfRobot.OnNext(x)));
			FieldBossRecommendaterSetting = new FieldBossRecommendaterSetting(Masters, this, Parent.Option);
		}

		protected override void OnLoggingOut()
		{
			base.OnLoggingOut();

			// Tears down the shared updater so it does not outlive the session.
			DisposeFieldObjectUpdater();
		}

		/// <summary>
		/// Cancels any pending creation, then disposes the updater asynchronously once its task has
		/// succeeded, without waiting. Clearing both fields lets
		/// GetPresentWorldFieldLayoutModelAsync start fresh.
		/// </summary>
		public void DisposeFieldObjectUpdater()
		{
			if (_fieldObjectUpdaterTask is not null)
			{
				_fieldObjectUpdaterCts?.Cancel();
				_fieldObjectUpdaterCts?.Dispose();
				_fieldObjectUpdaterCts = null;
				_fieldObjectUpdaterTask.OnSuccessWithTask(x => x.DisposeAsync()).FireAndForget();
				_fieldObjectUpdaterTask = null;
			}
		}

		public async Task<IEnumerable<FieldDetail>> GetFieldDetailsAsync(PositionIndex center, int halfWidth, CancellationToken ct)
		{
			var response = await Api.GetFieldDetailsAsync(center.AsPosition(), halfWidth, ct);
			return response.Details.AsEnumerable();
		}

		/// <summary>
		/// Sends the march, then returns the first March job added in the sync response.
		/// </summary>
		public async Task<IOperationalJob> MarchAsync(int? valiantId, Soldier[] soldiers, PositionIndex destination, MarchType type)
		{
			var response = await Api.MarchAsync(valiantId, soldiers, destination, type);
			var job = GetAddedJobMarch(response.Sync);
			return job;
		}

		/// <summary>
		/// On success, queues a promotion notification. It then returns the first RallyPreparation
		/// job in the response, or null if there is none.
		/// </summary>
		public async Task<IOperationalJob> PromoteRallyAttackAsync(int valiantId, Soldier[] soldiers, int durationMasterId, PositionIndex destination)
		{
			var res = await AllianceApi.PromoteRallyAttackAsync(destination, valiantId, soldiers, durationMasterId)
				.OnSuccess(response =>
				{
					Notification.Enqueue(new NotificationPromoteRallyAttack());

					return response
						.Jobs
						.Select(job => job.Item)
						.FirstOrDefault(job => job.Discriminator == JobType.RallyPreparation)
						as JobRallyPreparation;
				});
			return res;
		}

		public async Task<IOperationalJob> JoinRallyAttackAsync(int rallyAttackId, Soldier[] soldiers)
		{
			var res = await AllianceApi.JoinRallyAttackAsync(rallyAttackId, soldiers);
			var job = GetAddedJobMarch(res.Jobs);
			return job;
		}

		public async Task<BattleAttendee[]> GetSentRallyAttackDetailAsync(int rallyAttackId, CancellationToken ct)
		{
			var response = await AllianceApi.GetSentRallyAttackDetailAsync(rallyAttackId, ct);
			return response.Attendees;
		}

		public Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(int rallyAttackId)
			=> AllianceApi.GetReceivedRallyAttackDetailAsync(rallyAttackId);

		/// <summary>
		/// Records the current server time in the hourly statistics only after the API call
		/// returns. That record feeds the robot check.
		/// </summary>
		public async Task<JobMarch> MarchFieldBossAsync(int[] ValiantIds, PositionIndex destination, bool withAdditional, bool isSuppressIndicator = false)
		{
			var response = await Api.MarchFieldBossAsync(new MarchFieldBossRequest(ValiantIds, destination, withAdditional) { IsSuppressIndicator = isSuppressIndicator }, default(CancellationToken));
			_marchFieldBossStatistics.Add(Parent.Repository.Time.CurrentServerTime);
			return GetAddedJobMarch(response.Sync);
		}
		
		/// <summary>
		/// Counts field boss marches per hour. The key selector truncates each server time to the
		/// start of its hour, so 14:37:05 and 14:02:10 share the 14:00:00 key. The comparer orders
		/// keys chronologically.
		/// </summary>
		readonly CountTable<DateTimeOffset, DateTime> _marchFieldBossStatistics = new CountTable<DateTimeOffset, DateTime> (d => new DateTime(d.Year, d.Month , d.Day , d.Hour, 0, 0), new DelegateComparer<DateTime>((a, b) => a == b ? 0 : a > b ? 1 : -1), 30);
		readonly Subject<Null> _concernOfRobot = new Subject<Null>();
		private FieldServerUrlCache _fieldServerUrlCache = new FieldServerUrlCache();
		/// <summary>
		/// Applies a sustained-activity rule to the hourly counts. It reports the counts and clears
		/// them when the rule is met. It returns false only when fewer than 24 hourly keys remain
		/// after pruning.
		/// </summary>
		bool CheckRobot()
		{
			// Drops the oldest keys while they lie more than 32 hours before the newest key. For
			// example, with a newest key of 20:00, keys from before 12:00 on the previous day are
			// removed.
			var now = _marchFieldBossStatistics.Keys.Last();
			while (now - _marchFieldBossStatistics.Keys.First() > TimeSpan.FromHours(32)) _marchFieldBossStatistics.Remove(_marchFieldBossStatistics.Keys.First());
			if (_marchFieldBossStatistics.Keys.Count() < 24) return false;
			// Concern requires at least 24 hours in which more than 20 marches were recorded. With
			// 24 hours of 21 marches each, the rule is met.
			var isConcern = _marchFieldBossStatistics.Values.Count(x => x > 20) >= 24;
			if (isConcern)
			{
				// Sends every key with its count as a comma-separated "key:value" list. The
				// continuation discards the outcome, so a failed report does not surface here.
				Parent.Polling.ReportMalware(default, string.Join(",", _marchFieldBossStatistics.Select(x => $"{x.Key}:{x.Value}").ToArray()))
					.ContinueWith(_ => {}).FireAndForget();
				// Clearing the table restarts the count, so the same history is not reported
				// twice.
				_marchFieldBossStatistics.Clear();
			}
			return true;
		}

		public IObservable<Null> ConcernOfRobot => _concernOfRobot;

		/// <summary>
		/// Chain of helpers that finds the first sync difference adding a March job and casts its
		/// item to JobMarch.
		/// </summary>
		static JobMarch GetAddedJobMarch(SyncDifferences r) => GetAddedJobMarch(r.Jobs);
		static JobMarch GetAddedJobMarch(SyncDifference<Job>[] jobs) => GetAddedJobMarch(jobs.FirstOrDefault(x => x.Action == SyncAction.Add && x.Item.Discriminator == JobType.March));
		static JobMarch GetAddedJobMarch(SyncDifference<Job> job) => job.Item as JobMarch;

		/// <summary>
		/// Picks the first non-removed scout march whose destination matches. LINQ First throws if
		/// the sync response holds no such march.
		/// </summary>
		public Task<JobMarch> ScoutAsync(PositionIndex destination) => Api.ScoutAsync(destination)
			.OnSuccess(r => r.Sync.Jobs
				.Where(x => x.Action != SyncAction.Remove)
				.Select(x => x.Item)
				.OfType<JobMarch>()
				.Where(x => x.MarchType == MarchType.Scout)
				.Where(x => x.Destination == destination)
				.First());

		/// <summary>
		/// フィールドボスの付加的な情報の取得を行います。
		/// </summary>
		public async Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(int fieldBossId)
		{
			return await Api.GetFieldBossAdditionalInfoAsync(fieldBossId);
		}

		/// <summary>
		/// Converts the world id through the player before calling the API, as
		/// GetAttackNpcEmpireRankingsAsync does too.
		/// </summary>
		public Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(int worldId, int bossId, RankingTarget type) =>
			Api.GetFieldBossAttackRankingsAsync(Player.ConvertWorldIdForApi(worldId), bossId, type);
		/// <summary>
		/// The help notification is queued only after the request completes without throwing.
		/// </summary>
		public async Task RequestFieldBossHelpAsync(FieldBoss fieldBoss, string message)
		{
			await Api.RequestFieldBossHelpAsync(fieldBoss.Id, message);
			Notification.Enqueue(new NotificationRequestFieldBossHelp(fieldBoss.FieldBossMaster));
		}

		public async Task<string> GetFieldServerUrlAsync(int? worldId, CancellationToken ct)
		{
			var response = await Api.GetFieldServerUrlAsync(worldId, ct);
			return response.ServerUrl;
		}

		public async Task<World[]> GetWorldAsync(CancellationToken ct)
		{
			var response = await WorldApi.GetWorldsAsync(ct);
			return response.Worlds;
		}

		public async Task<GetWarTraceInfoResponse> GetWarTraceInfoAsync(PositionIndex position)
		{
			return await Api.GetWarTraceInfoAsync(position);
		}

		public Task<GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync(int worldId, int npcId) =>
			Api.GetAttackNpcEmpireRankingsAsync(Player.ConvertWorldIdForApi(worldId), npcId);

		public CellMaster GetCellMaster(byte code) => Masters.GetCellMaster(code);

		public UserRelationship CheckRelationship(User user) => Player.GetRelationship(user);
		public int MaxMarchDistance => OperationMaster.MaxMarchDistance;
		/// <summary>
		/// True once the active march count reaches the city's march slot count.
		/// </summary>
		public bool IsMarchMax => Jobs.MarchCount >= CityAbility.MarchSlotCount;
		public bool HasPlayerBarrier => UserRepository.HasBarrier;
		/// <summary>
		/// Holder for the player's barrier boost, meaning a Boost job whose parameter code is
		/// Barrier.
		/// </summary>
		public INotifyItemChangedItem<Job> PlayerBarrierHolder => Parent.Repository.Jobs.GetItemHolder(job =>
		{
			if (job.Discriminator != JobType.Boost) return false;
			var boost = (JobBoost)job;
			return boost.Code.ParameterCode == ParameterCode.Barrier;
		});
		/// <summary>
		/// Combines independent flags. A city in a central teleport area that also has a rally
		/// blocking barrier use returns IsInCentral and HasRallyAttack together. None means the
		/// barrier is usable.
		/// </summary>
		public BarrierUnusableReason GetBarrierUnusableReason()
		{
			var reason = BarrierUnusableReason.None;

			var world = PresentWorld;
			var terrainId = world.TerrainId;
			var terrain = GetTeleportAreaOrDefault(terrainId, UserRepository.CityPosition.Item);
			if (terrain?.IsCentral ?? false)
			{
				reason |= BarrierUnusableReason.IsInCentral;
			}

			var jobs = SelfOrAlliedJobs;
			if (jobs.ToRallyStatuses(Player.Id).Any(x => !x.CanUseBarrier))
			{
				reason |= BarrierUnusableReason.HasRallyAttack;
			}

			if (reason == BarrierUnusableReason.None) return BarrierUnusableReason.None;

			return reason;
		}
		/// <summary>
		/// Teleport is blocked by any march of the player's own outside rallies, and by any self or
		/// allied rally status that disallows teleporting.
		/// </summary>
		public bool CanTeleport
		{
			get
			{
				var jobAllItems = Jobs.Repository.Jobs.Items;
				if (JobMarchsWithoutRally.Any()) return false;
				if (!SelfOrAlliedJobs.ToRallyStatuses(Player.Id).All(x => x.CanTeleport)) return false;
				return true;
			}
		}
		public bool PlayerJoinedAlliance => UserRepository.User.Item.HasAlliance;
		public IntRange GetFieldRange(World world) => new IntRange(x1: 0, y1: 0, x2: world.TerrainMaster.Width, y2: world.TerrainMaster.Height);
		private IEnumerable<TeleportArea> GetTeleportAreas(int terrainId) => Masters.GetTerrain(terrainId).TeleportAreas;
		private TeleportArea GetTeleportAreaOrDefault(int terrainId, PositionIndex position) => GetTeleportAreas(terrainId).GetAreaOrDefault(position);
		/// <summary>
		/// Returns the default index when the position lies in no teleport area of the terrain.
		/// </summary>
		public OtherConsumableIndex GetTeleportItem(int terrainId, PositionIndex position) => GetTeleportAreaOrDefault(terrainId, position)?.OtherConsumableIndex ?? default;

		public bool HasBeginnersTeleporter
		{
			get
			{
				var code = ConsumableCode.Teleporter(type: ConsumableCode.TeleporterType.Beginners);
				var masterId = Masters.GetConsumableMasterIdByCode(code);
				return Parent.Repository.ConsumableRepository.GetConsumable(masterId) is not null;
			}
		}

		/// <summary>
		/// Watching worlds return null. Any non-home world uses the Colosseum variants, and the
		/// home world uses the plain ones.
		/// </summary>
		public SummonableAreaType? GetSummonableAreaType(World world, PositionIndex position)
		{
			if (world.IsWatching) return null;

			// The IsWatching check is already known to be false here, so in effect this is true
			// for every non-home world.
			var field = !world.IsHome && !world.IsWatching;
			var teleportArea = GetTeleportAreaOrDefault(world.TerrainId, position);

			// Primary teleport areas map to the Primary types, secondary ones to the Secondary
			// types, and anywhere else to the plain types. The Colosseum variant depends on whether
			// the world is the home world.
			switch (teleportArea?.OtherConsumableIndex)
			{
				case OtherConsumableIndex.PrimaryAreaTeleporter: return field ? SummonableAreaType.ColosseumPrimary : SummonableAreaType.Primary;
				case OtherConsumableIndex.SecondaryAreaTeleporter: return field ? SummonableAreaType.ColosseumSecondary : SummonableAreaType.Secondary;
				default: return field ? SummonableAreaType.Colosseum : SummonableAreaType.Ordinary;
			}
		}
		/// <summary>
		/// Wraps raw terrain bytes in a Terrain bounded by fieldRange. The view model gets the
		/// updater's Details and JobArrived streams, and the result keeps the updater itself.
		/// </summary>
		public FieldLayoutModel CreateFieldLayoutModel(byte[] terrainData, IntRange fieldRange, FieldObjectUpdater updater, FieldDimension dimension, World world, PositionVector modelPosition, FieldLayoutDisplayOptionsAfterTransition options = null)
		{
			var terrain = new Belsavio.Pages.Field.Terrain(terrainData, fieldRange);
			var terrainViewModel = new TerrainViewModel(terrain, dimension, world, this, updater.Details, updater.JobArrived);
			return new FieldLayoutModel(terrainViewModel, modelPosition, updater, Parent, options);
		}

		/// <summary>
		/// Resolves the server URL through the cache, then builds the updater. The teleport flag
		/// comes from the transition options and is false when no options are given. The cache is
		/// then handed the updater and token for this world.
		/// </summary>
		async Task<FieldObjectUpdater> CreateFieldObjectUpdater(FieldDimension dimention, World world, FieldLayoutDisplayOptionsAfterTransition options, bool isTutorialWorld, CancellationToken ct)
		{
			var serverUrl = await GetServerUrl(world, ct);
			var updater = CreateFieldObjectUpdater(serverUrl, dimention, world, options?.TeleportUsed ?? false);
			_fieldServerUrlCache.RemoveUrlIfConnectionFailed(world.Id, isTutorialWorld, updater, ct);
			return updater;
		}

		FieldObjectUpdater CreateFieldObjectUpdater(string serverUrl, FieldDimension dimension, World world, bool isPlayerTeleported)
		{
			var api = Parent.CreateFieldApi(serverUrl, Player.Id);
			// A null world is treated as not watching. The march line count is read now, which is
			// why its option change disposes the updater.
			var updater = new FieldObjectUpdater(api, dimension, isWatching: world?.IsWatching ?? false, Repository, Masters, Parent.Option.MarchLineCount, isPlayerTeleported);
			return updater;
		}

		/// <summary>
		/// Builds an independent boss updater on the world's field server. It skips the URL cache
		/// and throws if cancelled after the URL arrives.
		/// </summary>
		public async Task<FieldBossUpdater> CreateFieldBossUpdaterAsync(int currentWorldId, CancellationToken ct)
		{
			var serverUrl = await GetFieldServerUrlAsync(currentWorldId, ct);
			ct.ThrowIfCancellationRequested();

			var api = Parent.CreateFieldApi(serverUrl, Player.Id);
			var updater = new FieldBossUpdater(api, Repository, Masters);
			return updater;
		}
		public async Task<FieldDetailCrystalCastle> GetFieldDetailCrystalCastleAsync(World world, CancellationToken ct)
		{
			// Requests details with half width zero at the terrain's crystal castle position. It
			// returns the first crystal castle detail, or null if there is none.
			var details = await GetFieldDetailsAsync(world.TerrainMaster.CrystalCastlePosition, 0, ct);
			return details.OfType<FieldDetailCrystalCastle>().FirstOrDefault();
		}

		/// <summary>
		/// Same pattern as CreateFieldBossUpdaterAsync, but the updater is seeded with an already
		/// fetched crystal castle detail.
		/// </summary>
		public async Task<FieldCrystalCastleUpdater> CreateFieldCrystalCastleUpdaterAsync(FieldDetailCrystalCastle crystalCaslteDetail, int currentWorldId, CancellationToken ct)
		{
			var serverUrl = await GetFieldServerUrlAsync(currentWorldId, ct);
			ct.ThrowIfCancellationRequested();

			var api = Parent.CreateFieldApi(serverUrl, Player.Id);
			var updater = new FieldCrystalCastleUpdater(api, crystalCaslteDetail, Repository, Masters);
			return updater;
		}
		/// <summary>
		/// Cached per world id and tutorial flag. On a miss, the URL is fetched and stored before
		/// the cancellation check, so a cancelled call still fills the cache.
		/// </summary>
		private async Task<string> GetServerUrl(World world, CancellationToken ct)
		{
			string url = null;
			if (!_fieldServerUrlCache.TryGetUrl(world.Id, IsTutorialWorld, out url))
			{
				var encryptedUrl = await GetFieldServerUrlAsync(world.Id, ct);
				url = encryptedUrl;
				_fieldServerUrlCache.TrySetUrl(world.Id, IsTutorialWorld, url);
				ct.ThrowIfCancellationRequested();
			}
			return url;
		}

		/// <summary>
		/// Unlike GetPresentWorldFieldLayoutModelAsync, this path builds a new updater for every
		/// call instead of using the shared one.
		/// </summary>
		public Task<FieldLayoutModel> CreateFieldLayoutModelAsync(World currentWorld, PositionVector initialModelPosition, CancellationToken ct, FieldLayoutDisplayOptionsAfterTransition options = null)
			=> CreateFieldLayoutModelAsync(FieldLayoutSettings.TerrainLoader, FieldLayoutSettings.Dimention, currentWorld, initialModelPosition, ct, options);
		public Task<FieldLayoutModel> CreateFieldLayoutModelAsync(World currentWorld, PositionVector initialModelPosition, FieldObjectUpdater updater, FieldLayoutDisplayOptionsAfterTransition options = null)
			=> CreateFieldLayoutModelAsync(FieldLayoutSettings.TerrainLoader, FieldLayoutSettings.Dimention, currentWorld, initialModelPosition, updater, options);

		/// <summary>
		/// Creates a fresh updater for the given world, then continues with the overload that takes
		/// an updater.
		/// </summary>
		public async Task<FieldLayoutModel> CreateFieldLayoutModelAsync(Func<int, Task<byte[]>> terrainLoader, FieldDimension dimention, World world, PositionVector initialModelPosition, CancellationToken ct, FieldLayoutDisplayOptionsAfterTransition options = null)
		{
			var updater = await CreateFieldObjectUpdater(dimention, world, options, IsTutorialWorld, ct);
			return await CreateFieldLayoutModelAsync(terrainLoader, dimention, world, initialModelPosition, updater, options);
		}

		/// <summary>
		/// In the tutorial, loads terrain 99999 with the fixed 48 by 48 range. Otherwise it uses
		/// the world's terrain id and its full width and height.
		/// </summary>
		public async Task<FieldLayoutModel> CreateFieldLayoutModelAsync(Func<int, Task<byte[]>> terrainLoader, FieldDimension dimention, World world, PositionVector initialModelPosition, FieldObjectUpdater updater, FieldLayoutDisplayOptionsAfterTransition options = null)
		{
			var isTutorialWorld = IsTutorialWorld;
			var terrainId = isTutorialWorld ? TutorialTerrainId : world.TerrainId;
			var terrainData = await terrainLoader(terrainId);
			var fieldRange = isTutorialWorld ? TutorialFieldRange : GetFieldRange(world);
			var layoutModel = CreateFieldLayoutModel(terrainData, fieldRange, updater, dimention, world, initialModelPosition, options);
			return layoutModel;
		}

		private bool IsTutorialWorld => Parent.Quest.IsSinglePlayerTutorial;
		/// <summary>
		/// Travel time from the player's city to the destination at the hero's march speed for the
		/// given march type.
		/// </summary>
		public TimeSpan GetHeroRequiredTime(PositionIndex destination, MarchType type) => OffenseSoldierRepository.GetRequiredTime(UserRepository.CityPosition.Item, destination, Hero.Item.MarchSpeed, type);
		public bool IntersectsTeleportAreas(PositionIndex destination) => OffenseSoldierRepository.IntersectsTeleportAreas(UserRepository.CityPosition.Item, destination);
		private Subject<bool> _noWarChanged = new Subject<bool>();
		public IObservable<bool> NoWarChanged
		{
			get
			{
				return _noWarChanged;
			}
		}
		public INotifyItemChangedInventory<WarEvent> WarEvents =>
			Parent.Repository.EventRepository.WarEvents;
		/// <summary>
		/// Replaced on every login with a new interval built from 10, 10 and 60 seconds.
		/// </summary>
		public AdaptiveInterval ConnectionTimeout { get; private set; }
		/// <summary>
		/// Reset to null on login.
		/// </summary>
		public float? FieldScale { get; set; }
		public Dictionary<int, FieldBossAttack> GetFieldBossAttacks()
		{
			return CityAbility.GetFieldBossAttacks();
		}
		/// <summary>
		/// Master ranks of zero or below mean no VIP rank is required, and they are reported as
		/// null.
		/// </summary>
		public int? RequiredRankForSearchRecommendedFieldBoss
		{
			get
			{
				var validRank = Parent.Masters.Vip.RequiredRankForSearchRecommendedFieldBoss;
				if (validRank > 0) return validRank;
				return null;
			}
		}
		/// <summary>
		/// True when the player's current VIP rank master does not allow recommended field boss
		/// search.
		/// </summary>
		public bool LacksVipRankForSearchRecommendedFieldBoss
		{
			get
			{
				return !Parent.Repository.VipRepository.CurrentVipRankMaster.CanSearchRecommendedFieldBoss;
			}
		}

		/// <summary>
		/// Same rule as RequiredRankForSearchRecommendedFieldBoss, applied to the same-type search.
		/// A non-positive master value becomes null.
		/// </summary>
		public int? RequiredRankForSearchRecommendedSameTypeFieldBoss
		{
			get
			{
				var validRank = Parent.Masters.Vip.RequiredRankForSearchRecommendedSameTypeFieldBoss;
				if (validRank > 0) return validRank;
				return null;
			}
		}
		public bool LacksVipRankForSearchRecommendedSameTypeFieldBoss
		{
			get
			{
				return !Parent.Repository.VipRepository.CurrentVipRankMaster.CanSearchRecommendedSameTypeFieldBoss;
			}
		}
		/// <summary>
		/// True when the current VIP rank master does not allow auto-repeat attacks on summoned
		/// field bosses.
		/// </summary>
		public bool LacksVipRankForAutoRepeatAttackSummonedFieldBoss
		{
			get
			{
				return !Parent.Repository.VipRepository.CurrentVipRankMaster.CanAutoRepeatAttackSummonedFieldBoss;
			}
		}
		/// <summary>
		/// True when the current VIP rank master does not allow auto-repeat attacks on unique field
		/// bosses.
		/// </summary>
		public bool LacksVipRankForAutoRepeatAttackUniqueFieldBoss
		{
			get
			{
				return !Parent.Repository.VipRepository.CurrentVipRankMaster.CanAutoRepeatAttackUniqueFieldBoss;
			}
		}
	}
}
