/*
 * Holds the game's option settings, both the client-side ones kept in local storage and the
 * push-notification and player settings kept on the server. Local settings live in one
 * ClientConfig that is read lazily on first access, edited through the properties, and written
 * only by SaveClientConfig. Several of those property setters publish through Rx subjects so views
 * can react at once. Server settings are fetched by LoadServerSettingsAsync, edited in place, and
 * sent back by SaveServerSettingsAsync, which sends only what differs from a deep-copied baseline.
 * The last members wrap daily-barrier and boost info in sessions that SyncRepository.AddSyncable
 * turns back into info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;

using Belsavio.DataModels;

using WelneLio.Storage;

namespace Belsavio.Models
{
	/// <summary>
	/// Most reads and writes go through Config, so the first member touched loads the stored
	/// settings and fires the volume and recording-mode subjects.
	/// </summary>
	public class OptionModel : ChildModelBase
	{
		#region API

		/// <summary>
		/// The API and Storage come from the parent model, so this model holds no connection or
		/// storage of its own.
		/// </summary>
		private IOptionApi Api => this.Parent.Api;
		private Task<GetPushNotificationSettingResponse> GetPushNotificationSetting(CancellationToken ct) => this.Api.GetPushNotificationSettingAsync(ct);
		private Task SetPushNotificationSetting(PushNotificationSetting[] settings, SleepModeOption sleep, ThresholdToSendPushNotificationOption threshold, CancellationToken ct) => this.Api.SetPushNotificationSettingAsync(settings, sleep, threshold, ct);
		private Task<GetPlayerConfigResponse> GetPlayerConfig(CancellationToken ct) => this.Api.GetPlayerConfigAsync(ct);
		private Task SetPlayerConfig(PlayerConfig config, CancellationToken ct) => this.Api.SetPlayerConfigAsync(config, ct);
		public Task SetDailyBarrierEnabledAsync(bool enabled) => this.Api.SetDailyBarrierEnabledAsync(enabled);
		public Task UpdateDailyBarrierStartTimeAsync(TimeOfDay startTime) => this.Api.UpdateDailyBarrierStartTimeAsync(startTime);

		#endregion

		#region Local Config

		/// <summary>
		/// Key under which the serialized ClientConfig is kept in the "Option" storage folder; load
		/// and save must use the same key.
		/// </summary>
		private readonly string _configStorageKey = "config";
		private IStorage Storage => this.Parent.Storage;
		private ClientConfig _config = null;
		/// <summary>
		/// Stays null until first read, so the file is not touched until a setting is needed.
		/// </summary>
		private ClientConfig Config
		{
			get
			{
				if (this._config == null) this.LoadClientConfig();
				return this._config;
			}
		}
		/// <summary>
		/// A plain Subject sends nothing to late subscribers, so a view that subscribes after the
		/// config is loaded sees only later volume changes.
		/// </summary>
		private Subject<ClientConfig> _volumeChanged = new Subject<ClientConfig>();
		/// <summary>音量設定の変更通知</summary>
		public IObservable<ClientConfig> VolumeChanged { get => this._volumeChanged; }

		/// <summary>
		/// BehaviorSubject replays its latest value, starting at false, so a late subscriber still
		/// gets the current recording mode.
		/// </summary>
		private BehaviorSubject<bool> _recordingModeChanged = new BehaviorSubject<bool>(false);
		/// <summary>録画モードの変更通知</summary>
		public IObservable<bool> RecordingModeChanged { get => this._recordingModeChanged; }

		private Subject<MarchLineType> _marchLineChanged = new Subject<MarchLineType>();
		/// <summary>行軍線表示タイプの変更通知</summary>
		public IObservable<MarchLineType> MarchLineChanged { get => this._marchLineChanged; }

		private Subject<AllianceChatType> _allianceChatChanged = new Subject<AllianceChatType>();
		/// <summary>同盟チャット表示タイプの変更通知</summary>
		public IObservable<AllianceChatType> AllianceChatChanged { get => this._allianceChatChanged; }

		/// <summary>BGM音量</summary>
		public float BgmVolume
		{
			get
			{
				// The stored value is narrowed to float for callers.
				return (float)this.Config.BgmVolume;
			}
			set
			{
				this.Config.BgmVolume = value;
				// The whole config is sent rather than the one value, so a single subscriber can
				// reapply BGM, SE and voice volumes together.
				this._volumeChanged.OnNext(this.Config);
			}
		}
		/// <summary>SE音量</summary>
		public float SeVolume
		{
			get
			{
				return (float)this.Config.SeVolume;
			}
			set
			{
				this.Config.SeVolume = value;
				this._volumeChanged.OnNext(this.Config);
			}
		}
		/// <summary>ボイス音量</summary>
		public float VoiceVolume
		{
			get
			{
				return (float)this.Config.VoiceVolume;
			}
			set
			{
				this.Config.VoiceVolume = value;
				this._volumeChanged.OnNext(this.Config);
			}
		}
		/// <summary>
		/// True only while the voice setting has never been set; the IsVoicePlayable getter then
		/// reports true as its default.
		/// </summary>
		public bool IsUninitializedVoicePlayable { get => !this.Config.IsVoicePlayable.HasValue; }
		/// <summary>オペレーターボイスの再生可否</summary>
		public bool IsVoicePlayable { get => this.Config.IsVoicePlayable ?? true; set => this.Config.IsVoicePlayable = value; }
		/// <summary>解像度</summary>
		public ResolutionType Resolution
		{
			get
			{
				return this.Config.Resolution;
			}
			set
			{
				this.Config.Resolution = value;
			}
		}
		/// <summary>フレームレート</summary>
		public FpsType Fps
		{
			get
			{
				return this.Config.Fps;
			}
			set
			{
				this.Config.Fps = value;
			}
		}
		/// <summary>録画モード</summary>
		public bool IsRecordingMode
		{
			get
			{
				return this.Config.IsRecordingMode;
			}
			set
			{
				this.Config.IsRecordingMode = value;
				// Publishes the value read back from Config, which is what later readers of
				// IsRecordingMode will see.
				this._recordingModeChanged.OnNext(this.Config.IsRecordingMode);
			}
		}
		/// <summary>ヒント表示</summary>
		public bool IsHintHidden
		{
			get
			{
				return this.Config.IsHintHidden;
			}
			set
			{
				this.Config.IsHintHidden = value;
			}
		}
		/// <summary>行軍線表示タイプ</summary>
		public MarchLineType MarchLine
		{
			get
			{
				return this.Config.MarchLine;
			}
			set
			{
				this.Config.MarchLine = value;
				this._marchLineChanged.OnNext(value);
			}
		}
		/// <summary>
		/// Maps the march-line type to a line count: Lowest 10, Low 30, Middle 60, High 90.
		/// Undefined, meaning hidden, and any value not listed give null.
		/// </summary>
		public int? MarchLineCount
		{
			get
			{
				int? send = null;
				switch (this.Config.MarchLine)
				{
					case MarchLineType.Lowest:
						send = 10;
						break;

					case MarchLineType.Low:
						send = 30;
						break;

					case MarchLineType.Middle:
						send = 60;
						break;

					case MarchLineType.High:
						send = 90;
						break;

					case MarchLineType.Undefined: // 非表示
						send = null;
						break;
				}
				return send;
			}
		}
		/// <summary>視野表示範囲</summary>
		public ExtentOfFieldViewType ExtentOfField
		{
			get
			{
				return this.Config.ExtentOfFieldView;
			}
			set
			{
				this.Config.ExtentOfFieldView = value;
			}
		}
		/// <summary>同盟チャット表示タイプ</summary>
		public AllianceChatType AllianceChat
		{
			get
			{
				return this.Config.AllianceChat;
			}
			set
			{
				this.Config.AllianceChat = value;
				this._allianceChatChanged.OnNext(value);
			}
		}
		/// <summary>同盟チャット表示件数</summary>
		public int AllianceChatCount { get => this.Config.AllianceChat.ToCount(); }
		public AllianceGiftQuantityType AllianceGiftQuantity
		{
			get
			{
				return this.Config.AllianceGiftQuantity;
			}
			set
			{
				this.Config.AllianceGiftQuantity = value;
			}
		}
		/// <summary>
		/// Setting false always stores Middle rather than restoring an earlier value; for example,
		/// Low, then true, then false, ends at Middle, not Low.
		/// </summary>
		public bool IsAllianceGiftQuantityHigh
		{
			get
			{
				return this.AllianceGiftQuantity == AllianceGiftQuantityType.High;
			}
			set
			{
				this.AllianceGiftQuantity = value ? AllianceGiftQuantityType.High : AllianceGiftQuantityType.Middle;
			}
		}
		/// <summary>
		/// A null list counts as empty, so nothing is suppressed.
		/// </summary>
		public bool IsSuppressedVibration(VibrationType tgt)
		{
			return this.Config.SuppressedVibrationTypes.EmptyIfNull().Any(x => x == tgt);
		}
		/// <summary>
		/// Rebuilds the array on each change; adding skips a value already present, and removing
		/// drops every copy of it.
		/// </summary>
		public void SetSuppressedVibration(VibrationType tgt, bool isSuppressed)
		{
			var types = this.Config.SuppressedVibrationTypes.EmptyIfNull().ToList();
			if (isSuppressed)
			{
				if (!types.Contains(tgt)) types.Add(tgt);
			}
			else
			{
				types.RemoveAll(x => x == tgt);
			}
			this.Config.SuppressedVibrationTypes = types.ToArray();
		}
		/// <summary>
		/// Defaults to true until the player sets it.
		/// </summary>
		public bool PlaysNotificationSound { get => this.Config.PlaysNotificationSound ?? true; set => this.Config.PlaysNotificationSound = value; }
		public bool ShouldPlayNotificationSound(NotificationSoundType notificationSoundType)
		{
			// Alert ignores the player's sound setting; every other type follows it.
			return notificationSoundType switch
			{
				NotificationSoundType.Alert => true,
				_ => this.PlaysNotificationSound,
			};
		}
		/// <summary>
		/// Dialog suppression works like vibration suppression: null counts as empty.
		/// </summary>
		public bool IsSuppressedDialog(DialogSuppressionTarget tgt)
		{
			return this.Config.SuppressedDialogs.EmptyIfNull().Any(x => x == tgt);
		}
		/// <summary>
		/// Same add and remove rules as SetSuppressedVibration, applied to dialogs.
		/// </summary>
		public void SetSuppressedDialog(DialogSuppressionTarget tgt, bool isSuppressed)
		{
			var targets = this.Config.SuppressedDialogs.EmptyIfNull().ToList();
			if (isSuppressed)
			{
				if (!targets.Contains(tgt)) targets.Add(tgt);
			}
			else
			{
				targets.RemoveAll(x => x == tgt);
			}
			this.Config.SuppressedDialogs = targets.ToArray();
		}
		public void ClearAllSuppressedDialog()
		{
			// Null clears every target; the readers treat null as empty.
			this.Config.SuppressedDialogs = null;
		}
		/// <summary>課金ｺｲﾝ消費警告スキップする消費閾値</summary>
		public long ChargeCoinConsumptionWarningThreshold
		{
			get
			{
				// Clamped on read as well, so a stored value out of range is never returned.
				return this.ClampChargeCoinConsumptionWarningThreshold(this.Config.ChargeCoinConsumptionWarningThreshold);
			}
			set
			{
				this.Config.ChargeCoinConsumptionWarningThreshold = this.ClampChargeCoinConsumptionWarningThreshold(value);
			}
		}
		/// <summary>
		/// Keeps the threshold in 1 to int.MaxValue: 0 becomes 1, and 5,000,000,000 becomes
		/// 2,147,483,647.
		/// </summary>
		private long ClampChargeCoinConsumptionWarningThreshold(long value)
		{
			if (value < 1) value = 1;
			if (value > int.MaxValue) value = int.MaxValue;
			return value;
		}
		private int ClampAttackingStrongholdLevelThreshold(int value)
		{
			if (value < 1) value = 1;
			if (value > int.MaxValue) value = int.MaxValue;
			return value;
		}
		/// <summary>
		/// Lists every VibrationType value; used as the suppressed-vibration list of a fresh
		/// config.
		/// </summary>
		private VibrationType[] DefaultSuppressedVibrationTypes
		{
			get
			{
				return Enum.GetValues(typeof(VibrationType)).Cast<VibrationType>().ToArray();
			}
		}
		/// <summary>ソーシャルサインイン</summary>
		public bool IsSocialSignIn
		{
			get
			{
				return this.Config.IsSocialSignin;
			}
			set
			{
				this.Config.IsSocialSignin = value;
			}
		}
		public EnergyAcquisitionItemUseType EnergyAcquisitionItemUseType
		{
			get
			{
				return this.Config.EnergyAcquisitionItemUseType;
			}
			set
			{
				this.Config.EnergyAcquisitionItemUseType = value;
			}
		}
		public bool IsAdditionalAttackEnabled
		{
			get
			{
				// Null means never set; additional attack then counts as enabled.
				return this.Config.IsAdditionalAttackEnabled ?? true;
			}
			set
			{
				this.Config.IsAdditionalAttackEnabled = value;
			}
		}
		public bool IsAutomaticallyTrackingOperation
		{
			get
			{
				// Unset also counts as enabled.
				return this.Config.IsAutomaticallyTrackingOperation ?? true;
			}
			set
			{
				this.Config.IsAutomaticallyTrackingOperation = value;
			}
		}
		public bool IsPlayMovieToChangeHero
		{
			get
			{
				// Unset also counts as enabled.
				return this.Config.IsPlayMovieToChangeHero ?? true;
			}
			set
			{
				this.Config.IsPlayMovieToChangeHero = value;
			}
		}
		public NotificationPositionType NotificationPosition
		{
			get
			{
				return this.Config.NotificationPosition;
			}
			set
			{
				this.Config.NotificationPosition = value;
			}
		}
		public bool IsSearchRecommendedSameTypeFieldBossEnabled
		{
			get
			{
				return this.Config.IsSearchRecommendedSameTypeFieldBossEnabled;
			}
			set
			{
				this.Config.IsSearchRecommendedSameTypeFieldBossEnabled = value;
			}
		}
		/// <summary>
		/// Reads the "Option" folder under the config key. A missing or empty entry gives a fresh
		/// config with built-in defaults; otherwise the JSON is deserialized.
		/// </summary>
		private void LoadClientConfig()
		{
			var folder = this.Storage.OpenFolder("Option");
			var storage = new LocalFolderKeyValueStorage(folder);
			var json = storage.Read(this._configStorageKey);
			if (string.IsNullOrEmpty(json))
			{
				this._config = new ClientConfig(
					1.0,
					1.0,
					1.0,
					null,
					ResolutionType.Middle,
					FpsType.Low,
					default(MarchLineType),
					ExtentOfFieldViewType.Middle,
					AllianceChatType.Undefined,
					default(AllianceGiftQuantityType),
					DefaultSuppressedVibrationTypes,
					true,
					null,
					1,
					false,
					false,
					true,
					EnergyAcquisitionItemUseType.Manual,
					true,
					true,
					true,
					default(NotificationPositionType),
					false
				);
			}
			else
			{
				this._config = _serializer.DeserializeFromString<ClientConfig>(json);
			}
			// Both lists are made non-null here, so later code can enumerate them without a null
			// check.
			this._config.SuppressedVibrationTypes = this._config.SuppressedVibrationTypes.EmptyIfNull().ToArray();
			this._config.SuppressedDialogs = this._config.SuppressedDialogs.EmptyIfNull().ToArray();
			// Publishes the loaded values so listeners start from the stored volumes and recording
			// mode.
			this._volumeChanged.OnNext(this._config);
			this._recordingModeChanged.OnNext(this._config.IsRecordingMode);
		}
		/// <summary>
		/// Writes the whole config as JSON, replacing the earlier entry under the same key.
		/// </summary>
		public void SaveClientConfig()
		{
			var folder = this.Storage.OpenFolder("Option");
			var storage = new LocalFolderKeyValueStorage(folder);
			// Settings are written only here; changes made through the properties are lost unless
			// this is called. If Config was never read, it is loaded first.
			storage.Write(this._configStorageKey, _serializer.SerializeToString(this.Config));
		}
		/// <summary>
		/// Display order of push-notification categories; a category's index here is its sort key.
		/// </summary>
		private static readonly PushNotificationCategoryType[] PushNotificationCategoryOrder = new[]
		{
			PushNotificationCategoryType.AttackToPlayer,
			PushNotificationCategoryType.Boost,
			PushNotificationCategoryType.Building,
			PushNotificationCategoryType.Collect,
			PushNotificationCategoryType.Craft,
			PushNotificationCategoryType.Mail,
			PushNotificationCategoryType.RallyAttackPromotion,
			PushNotificationCategoryType.RallyAttackToAllianceMembers,
			PushNotificationCategoryType.RallyAttackToPlayer,
			PushNotificationCategoryType.RankingEvent,
			PushNotificationCategoryType.Reinforcement,
			PushNotificationCategoryType.Scout,
			PushNotificationCategoryType.SoldierCreation,
			PushNotificationCategoryType.CityBonusSneaker,
			PushNotificationCategoryType.Administration,
			PushNotificationCategoryType.AllianceBoost,
			PushNotificationCategoryType.Expedition,
			PushNotificationCategoryType.ReadyExpedition,
		};

		/// <summary>
		/// Keeps the server's copy of a value next to an editable deep clone; callers edit Current,
		/// and IsChanged compares the two with IEquatable.Equals.
		/// </summary>
		private struct ChangeDetector<T>
			where T : class, IEquatable<T>
		{
			/// <summary>
			/// Being a struct, a detector copied into a local or a foreach variable is a separate
			/// copy, so Flush must be called on the array element itself.
			/// </summary>
			public T Original { get; private set; }
			public T Current { get; private set; }
			public bool IsChanged
			{
				get
				{
					return !this.Original.Equals(this.Current);
				}
			}
			public ChangeDetector(T original)
			{
				this.Original = original;
				this.Current = original.DeepClone();
			}
			/// <summary>
			/// Makes a deep clone of Current the new Original, so later edits to Current count as
			/// changes again.
			/// </summary>
			public void Flush()
			{
				this.Original = this.Current.DeepClone();
			}
		}
		/// <summary>
		/// Null until push settings are loaded; HasPushNotificationSettings reports this.
		/// </summary>
		private ChangeDetector<PushNotificationSetting>[] _pushNotifications;
		private SleepModeOption _originalSleepMode;
		private ThresholdToSendPushNotificationOption _originalThresholdToSendPushNotificationOption;
		/// <summary>
		/// Empty until the settings are loaded, because a null array is treated as empty.
		/// </summary>
		public IEnumerable<PushNotificationSetting> PushNotificationSettings => this._pushNotifications.EmptyIfNull().Select(x => x.Current);
		public SleepModeOption SleepMode { get; set; }
		public ThresholdToSendPushNotificationOption ThresholdToSendPushNotificationOption { get; set; }
		/// <summary>
		/// Sorts the server's settings into display order and wraps each one. The live SleepMode
		/// and threshold properties point at the server's objects, while the baselines are deep
		/// clones, so edits to the live objects show up as changes.
		/// </summary>
		private async Task GetPushNotificationSettingAsync(CancellationToken ct)
		{
			var result = await this.GetPushNotificationSetting(ct).ConfigureAwait(true);
			ct.ThrowIfCancellationRequested();
			// OrderBy is a stable sort, so categories sharing a key, such as two unlisted ones at
			// 999, keep the server's order.
			this._pushNotifications = result.Settings
				.OrderBy(x => OptionModel.GetPushNotificationCategoryOrder(x.Type))
				.Select(x => new ChangeDetector<PushNotificationSetting>(x)).ToArray();
			this._originalSleepMode = result.SleepModeOption.DeepClone();
			this._originalThresholdToSendPushNotificationOption = result.ThresholdToSendPushNotificationOption.DeepClone();
			this.SleepMode = result.SleepModeOption;
			this.ThresholdToSendPushNotificationOption = result.ThresholdToSendPushNotificationOption;
		}
		/// <summary>
		/// Boost gives 1, ReadyExpedition gives 17, and any category not in the list gives 999, so
		/// unlisted ones sort after all listed ones.
		/// </summary>
		public static int GetPushNotificationCategoryOrder(PushNotificationCategoryType category)
		{
			var order = System.Array.IndexOf(PushNotificationCategoryOrder, category);
			return 0 <= order ? order : 999;
		}
		/// <summary>
		/// The settings must have been loaded first, since _pushNotifications and the baselines are
		/// read here. Only changed notification settings are sent, while the current sleep mode and
		/// threshold option always go with them.
		/// </summary>
		private async Task SetPushNotificationSettingAsync(CancellationToken ct)
		{
			var updatedSettings = this._pushNotifications.Where(x => x.IsChanged).Select(x => x.Current).ToArray();
			// The threshold counts as changed if any of its three stronghold levels (scout,
			// attack, rally attack) differs from the baseline.
			var thresholdChanged = (this.ThresholdToSendPushNotificationOption.StrongholdLevelForScout != this._originalThresholdToSendPushNotificationOption.StrongholdLevelForScout)
				|| (this.ThresholdToSendPushNotificationOption.StrongholdLevelForAttack != this._originalThresholdToSendPushNotificationOption.StrongholdLevelForAttack)
				|| (this.ThresholdToSendPushNotificationOption.StrongholdLevelForRallyAttack != this._originalThresholdToSendPushNotificationOption.StrongholdLevelForRallyAttack);
			// When nothing changed, no request is made and the baselines stay as they were.
			if (
				thresholdChanged
				|| this.SleepMode.IsChange(this._originalSleepMode)
				|| updatedSettings.Any()
			)
			{
				await this.SetPushNotificationSetting(updatedSettings, this.SleepMode, this.ThresholdToSendPushNotificationOption, ct).ConfigureAwait(true);
				// If cancelled after the send, the baselines are not moved, so the next save sends
				// the same changes again.
				ct.ThrowIfCancellationRequested();
				// The index loop calls Flush on each array element in place; flushing a copy would
				// leave the stored detector unchanged.
				for (var i = 0; i < this._pushNotifications.Length; i++)
				{
					this._pushNotifications[i].Flush();
				}
				// Deep copies of the live objects become the new baseline, so later in-place
				// edits to SleepMode or the threshold option count as changes.
				this._originalSleepMode = this.SleepMode.DeepClone();
				this._originalThresholdToSendPushNotificationOption = this.ThresholdToSendPushNotificationOption.DeepClone();
			}
		}
		public PlayerConfig PlayerConfig { get; set; }
		public bool HasPushNotificationSettings => this._pushNotifications != null;
		private PlayerConfig _originalPlayerConfig;
		/// <summary>
		/// Reads the player config from the server and keeps a baseline that copies only
		/// VipRankDisplayMode.
		/// </summary>
		private async Task GetPlayerConfigAsync(CancellationToken ct)
		{
			var result = await this.GetPlayerConfig(ct).ConfigureAwait(true);
			ct.ThrowIfCancellationRequested();
			this.PlayerConfig = result.Config;
			this._originalPlayerConfig = new PlayerConfig()
			{
				VipRankDisplayMode = this.PlayerConfig.VipRankDisplayMode
			};
		}
		/// <summary>
		/// Sends the player config only when IsChange reports a difference from the baseline, then
		/// takes a new baseline.
		/// </summary>
		private async Task SetPlayerConfigAsync(CancellationToken ct)
		{
			if (this.PlayerConfig.IsChange(this._originalPlayerConfig))
			{
				await this.SetPlayerConfig(this.PlayerConfig, ct).ConfigureAwait(true);
				ct.ThrowIfCancellationRequested();
				this._originalPlayerConfig = new PlayerConfig()
				{
					VipRankDisplayMode = this.PlayerConfig.VipRankDisplayMode
				};
			}
		}
		/// <summary>
		/// Push settings are fetched first unless the caller skips them, then the player config; a
		/// cancellation between the two leaves the second one unloaded.
		/// </summary>
		public async Task LoadServerSettingsAsync(bool ignorePushNotificationSettings, CancellationToken ct)
		{
			if (!ignorePushNotificationSettings)
			{
				await this.GetPushNotificationSettingAsync(ct).ConfigureAwait(true);
				ct.ThrowIfCancellationRequested();
			}
			await this.GetPlayerConfigAsync(ct).ConfigureAwait(true);
			ct.ThrowIfCancellationRequested();
		}
		/// <summary>
		/// Saves in the same order as loading. Passing true skips push settings, which is needed
		/// when they were never loaded.
		/// </summary>
		public async Task SaveServerSettingsAsync(bool ignorePushNotificationSettings, CancellationToken ct)
		{
			if (!ignorePushNotificationSettings)
			{
				await this.SetPushNotificationSettingAsync(ct).ConfigureAwait(true);
				ct.ThrowIfCancellationRequested();
			}
			await this.SetPlayerConfigAsync(ct).ConfigureAwait(true);
			ct.ThrowIfCancellationRequested();
		}
		public SmallMasterStaticGameSettings SmallMasterStaticGameSettings => this.Parent.Masters.SmallMasterStaticGameSettings;
		/// <summary>
		/// The hint button may be hidden once the stronghold's grade reaches the grade set in the
		/// static game settings; equal grades count.
		/// </summary>
		public bool CanHideHintButton => this.Parent.Repository.BuildingRepository.Stronghold.Grade >= this.Parent.Masters.SmallMasterStaticGameSettings.StrongholdGradeForHintButtonHide;

		/// <summary>
		/// One static serializer is shared by every instance for both load and save.
		/// </summary>
		private static readonly ISerializerFactory _serializer = new JsonSerializerFactory();

		#endregion Local Config

		/// <summary>The push notification settings and quiet hours as the server holds them.</summary>
		public Task<GetPushNotificationSettingResponse> GetPushNotificationSetting() => this.GetPushNotificationSetting(CancellationToken.None);

		/// <summary>Sends the settings and quiet hours; the threshold option goes as this model holds it.</summary>
		public Task SetPushNotificationSetting(PushNotificationSetting[] settings, SleepModeOption sleep) => this.SetPushNotificationSetting(settings, sleep, this.ThresholdToSendPushNotificationOption, CancellationToken.None);

		/// <summary>The daily barrier's info, as the repository syncs it.</summary>
		public ISyncableSession GetDailyBarrierInfoSyncableSession() => new SyncableSession<DailyBarrierInfo>(this.Parent.Repository.DailyBarrierInfo);

		/// <summary>
		/// The boost info of the ticket's category. No part syncs it (the boosts themselves are in the job repository), so it stays empty.
		/// </summary>
		public ISyncableSession GetBoostInfoSyncableSession(BoostCategoryInfoBindingTicket ticket, SyncTime time) => new SyncableSession<BoostInfo>(new WelneLio.Inventories.ItemHolder<BoostInfo>(true));
	}

	/// <summary>
	/// A part of the synced data that a view asks to be kept while it shows it; SyncRepository.AddSyncable gives its info.
	/// </summary>
	public interface ISyncableSession
	{
	}

	/// <summary>
	/// The info that a session added to the repository gives: the daily barrier's, or a boost category's.
	/// </summary>
	public interface ICanTakeInfoToGet<T>
	{
		/// <summary>
		/// Both members give an item of the same type T, whichever kind of info the session
		/// carries.
		/// </summary>
		WelneLio.Inventories.INotifyItemChangedItem<T> OptionDailyBarrier { get; }
		WelneLio.Inventories.INotifyItemChangedItem<T> OptionBoost { get; }
	}

	/// <summary>
	/// A session over one synced item.
	/// </summary>
	public class SyncableSession<T> : ISyncableSession, ICanTakeInfoToGet<T>
	{
		/// <summary>
		/// The wrapped item is kept as given, so the session gives that item, not a copy of it.
		/// </summary>
		private readonly WelneLio.Inventories.INotifyItemChangedItem<T> _info;

		public SyncableSession(WelneLio.Inventories.INotifyItemChangedItem<T> info)
		{
			_info = info;
		}

		/// <summary>
		/// Both properties return the same item, so a caller reading either name gets the info the
		/// session was built with.
		/// </summary>
		public WelneLio.Inventories.INotifyItemChangedItem<T> OptionDailyBarrier => _info;
		public WelneLio.Inventories.INotifyItemChangedItem<T> OptionBoost => _info;
	}

	/// <summary>
	/// The info of a boost category that a session gives.
	/// </summary>
	public class BoostInfo
	{
	}

	/// <summary>
	/// Names the boost category whose info a session asks for.
	/// </summary>
	public class BoostCategoryInfoBindingTicket
	{
		/// <summary>
		/// The ticket only carries the category; it holds no boost data.
		/// </summary>
		public BoostCategoryInfoBindingTicket(BoostCategoryMaster category)
		{
			this.Category = category;
		}

		public BoostCategoryMaster Category { get; }
	}

	public static class SyncableSessionExtensions
	{
		/// <summary>
		/// Adds the session; the repository syncs all of its data, so the info is given at once.
		/// </summary>
		public static void AddSyncable<T>(this SyncRepository repository, ISyncableSession session, out ICanTakeInfoToGet<T> info)
		{
			// The cast only succeeds when the session was built for the same T. For example, a
			// SyncableSession<DailyBarrierInfo> asked for as ICanTakeInfoToGet<BoostInfo> throws
			// InvalidCastException.
			info = (ICanTakeInfoToGet<T>)session;
		}
	}
}
