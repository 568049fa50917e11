/*
 * Models a troop march between two map positions. It places the march by linear interpolation from
 * an effective start point to Destination over StartDate to FinishDate. When a preceding march
 * (OriginalJob) exists, the start point is where that march stood when this one began. The class
 * also classifies the march (status, enemy, reinforcement to the player's city, target type) and
 * can build a zero-length return march that follows it. It exposes index-based record accessors
 * matching the fields registered in the static constructor. Position, status and relationship
 * queries read the injected SyncRepository, so SetRepository must run first. ActualOrigin, IsEnemy
 * and IsReinforcementForPlayer are computed once and then cached.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class JobMarch : Job,IOperationalJob,IBattleJob,IExpiration,IJobSoldier,IIdentifiable,IRecordAccessor,IRecordNumberAccessor,IDependent<SyncRepository>,IDependent<MasterRepository>
	{
		/// <summary>
		/// Cache behind ActualOrigin; Invalid means not yet computed. Nothing resets it, so later
		/// changes to Origin or OriginalJob through Set are not reflected once it is filled.
		/// </summary>
		PositionVector _start = PositionVector.Invalid;

		/// <summary>
		/// Seconds added after FinishDate to get the start of the job built by CreateFillingInJob.
		/// </summary>
		const int FieldAttackAnimationTime = 5;
		/// <summary>
		/// 出陣を延長したときの仮想Job。ゲームをシンプルにするためにあえてデータ上は出陣させている。
		/// サーバ上はこのIDを定数扱いにして、クライアントはJobDeserializeフック時にこの値の場合アニメーションのOverrideを無効にする。
		/// </summary>
		const int DummyJobId = -1;

		public JobMarch()
		{
		}

		/// <summary>
		/// Assigns each field in the same order as the registered record indexes 0 to 20.
		/// </summary>
		public JobMarch(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate,
			JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, PositionIndex origin,
			PositionIndex destination, UserOutline userOutline, ValiantInfo valiantInfo, Soldier[] soldiers, int animationId,
			MarchType marchType, ParameterIndexedValue[] resources, JobMarchSummary originalJob,
			FieldDestinationInfo destinationInfo, MarchArrivalResult arrivalResult, Soldier[] totalSoldiers, int? rallyAttackId,
			bool? withAdditional)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			Origin = origin;
			Destination = destination;
			UserOutline = userOutline;
			ValiantInfo = valiantInfo;
			Soldiers = soldiers;
			AnimationId = animationId;
			MarchType = marchType;
			Resources = resources;
			OriginalJob = originalJob;
			DestinationInfo = destinationInfo;
			ArrivalResult = arrivalResult;
			TotalSoldiers = totalSoldiers;
			RallyAttackId = rallyAttackId;
			WithAdditional = withAdditional;
		}

		static JobMarch()
		{
			// Each field's index must match its case in all four accessor switches. The fields
			// flagged true (0, 4, 5, 7, 8, 12, 13, 19, 20) are exactly the ones GetNumber and
			// SetNumber handle.
			TypeRepository.Register(typeof(JobMarch), new MergedChildTypeInfo(typeof(JobMarch), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new RecordFieldInfo(typeof(PositionIndex), "origin", 7, true),
				new RecordFieldInfo(typeof(PositionIndex), "destination", 8, true),
				new RecordFieldInfo(typeof(UserOutline), "user_outline", 9, false),
				new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 10, false),
				new RecordFieldInfo(typeof(Soldier[]), "soldiers", 11, false),
				new RecordFieldInfo(typeof(int), "animation_id", 12, true),
				new RecordFieldInfo(typeof(MarchType), "march_type", 13, true),
				new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 14, false),
				new RecordFieldInfo(typeof(JobMarchSummary), "original_job", 15, false),
				new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 16, false),
				new RecordFieldInfo(typeof(MarchArrivalResult), "arrival_result", 17, false),
				new RecordFieldInfo(typeof(Soldier[]), "total_soldiers", 18, false),
				new RecordFieldInfo(typeof(int?), "rally_attack_id", 19, true),
				new RecordFieldInfo(typeof(bool?), "with_additional", 20, true),
			}, 703236776, () => new JobMarch(), 1, null));
		}

		/// <summary>
		/// 補正反映した開始座標
		/// </summary>
		public PositionVector ActualOrigin
		{
			get
			{
				// Computed on first access only.
				if (!_start.IsValid)
				{
					_start = GetStartPosition();
				}


				return _start;
			}
		}

		/// <summary>
		/// Without a preceding march, the start is Origin. With one, this march's StartDate is
		/// placed within OriginalJob's time span and interpolated along OriginalJob's route. For
		/// example, a route from (0,0) to (10,0) lasting 100 seconds, with this march starting 30
		/// seconds in, gives progress 0.3 and a start at (3,0).
		/// </summary>
		private PositionVector GetStartPosition()
		{
			if (OriginalJob == null)
			{
				return Origin.AsVector();
			}

			float progress =
				MyMath.Normalize(StartDate, OriginalJob.StartDate, OriginalJob.FinishDate);
			return
				GetPosition(OriginalJob.Origin.AsVector(), OriginalJob.Destination.AsVector(), progress);
		}

		/// <summary>
		/// Before StartDate the march sits at ActualOrigin. From then on it moves from
		/// ActualOrigin, not Origin, toward Destination.
		/// </summary>
		public PositionVector GetPosition(DateTimeOffset now)
		{
			if (now < StartDate)
			{
				return ActualOrigin;
			}
			else
			{
				return GetPosition(ActualOrigin, Destination.AsVector(), GetMarchProgress(now));
			}
		}

		/// <summary>
		/// Fraction of the way from StartDate to FinishDate at now, as computed by
		/// MyMath.Normalize.
		/// </summary>
		float GetMarchProgress(DateTimeOffset now)
		{
			return MyMath.Normalize(now, StartDate, FinishDate);
		}

		/// <summary>
		/// Uses the server time from the SyncRepository, so that repository must already be
		/// injected.
		/// </summary>
		public PositionVector GetPosition()
		{
			return this.GetPosition(_inventories.Time.CurrentServerTime);
		}

		/// <summary>
		/// Linear interpolation origin + progress × (destination − origin), with no clamping of
		/// progress here. For example, origin (2,2), destination (6,4) and progress 0.5 give (4,3).
		/// Equal endpoints return origin directly.
		/// </summary>
		public static PositionVector GetPosition(PositionVector origin, PositionVector destination, float progress)
		{
			if (origin == destination)
			{
				return origin;
			}
			else
			{
				var distance = destination - origin;
				return (progress) * distance + origin;
			}
		}


		/// <summary>
		///     開始地点書き換え
		/// </summary>
		public PositionVector GetShiftedActualOrigin(float offsetLength)
		{
			// Moves ActualOrigin by offsetLength along the unit direction toward Destination, and
			// a negative value moves it backward. For example, ActualOrigin (0,0), Destination
			// (10,0) and offset 2 give (2,0).
			if (offsetLength == 0)
			{
				return ActualOrigin;
			}

			var destination = Destination.AsVector();
			var distance = destination - ActualOrigin;

			return ActualOrigin + offsetLength*distance.Normalize();
		}

		/// <summary>
		///     行き先書き換え
		/// </summary>
		public PositionVector GetShiftedDestination(float offsetLength)
		{
			// Moves Destination along the same unit direction: positive values push it past the
			// target, negative values pull it back. For example, Destination (10,0) with offset −2
			// gives (8,0).
			if (offsetLength == 0)
			{
				return Destination.AsVector();
			}

			var destination = Destination.AsVector();
			var distance = destination - ActualOrigin;

			return destination + offsetLength*distance.Normalize();
		}

		public ValiantInfo GetValiant() => this.ValiantInfo;

		IUser IBattleJob.User => this.UserOutline;

		/// <summary>
		/// 自ユーザーが参加する予定の戦闘？
		/// </summary>
		public bool IsPlayers { get; set; }

		/// <summary>
		/// Direct enum cast, so each MarchType value must have the same number as its matching
		/// OperationType.
		/// </summary>
		public OperationType OperationType => (OperationType)MarchType;


		IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;


		Identity IIdentifiable.Id
		{
			get
			{
				// When OriginalJob belongs to this march's own user, the identity comes from
				// OriginalJob's id passed through ShiftedId instead of this job's OriginalId.
				// UserOutline must be non-null whenever OriginalJob is set.
				if (OriginalJob != null && OriginalJob.UserId == this.UserOutline.Id)
				{
					return ShiftedId(OriginalJob.OriginalId).ToIdentity();
				}
				else
				{
					return OriginalId.ToIdentity();
				}
			}
		}

		/// <summary>
		/// Adds int.MaxValue/2 = 1073741823; for example, 5 becomes 1073741828. Ids above
		/// 1073741824 exceed int.MaxValue when shifted.
		/// </summary>
		public static int ShiftedId(int id)
		{
			return id + int.MaxValue/2;
		}

		/// <summary>
		/// 部隊の状態
		/// </summary>
		public JobMarchStatusType MarchStatusType
		{
			get
			{
				// Only a GoBack march whose StartDate is still ahead of server time reports
				// Staying; every other case reports Moving.
				if (MarchType == MarchType.GoBack)
				{
					if (_inventories.Time.CurrentServerTime < StartDate)
					{
						return JobMarchStatusType.Staying;
					}
				}
				return JobMarchStatusType.Moving;
			}
		}

		public bool IsDummy => OriginalId == DummyJobId;

		/// <summary>
		/// Builds a GoBack march with id DummyJobId that runs from this march's Destination back to
		/// its Origin. It starts FieldAttackAnimationTime seconds after FinishDate and finishes at
		/// the same instant. For example, a FinishDate of 12:00:00 gives start and finish at
		/// 12:00:05.
		/// </summary>
		public JobMarch CreateFillingInJob()
		{
			var start = FinishDate.AddSeconds(FieldAttackAnimationTime);
			var finish = start; //行き時間がないので到着即時完了
			MarchArrivalResult result;
			// Go and RallyAttack marches get a city-attack arrival result, and all other types get
			// the field-boss dummy result.
			if (MarchType == MarchType.Go || MarchType == MarchType.RallyAttack)
			{
				result = new MarchArrivalResultAttackCity(false,true);
			}
			else
			{
				result = new MarchArrivalResultAttackFieldBossDummy();
			}

			// The new job shares this job's Soldiers and Resources arrays by reference and gets no
			// TotalSoldiers or RallyAttackId. Its summary records this march's id, user, times,
			// route and type. The repositories are injected by hand so its time-based members work
			// straight away.
			var job = new JobMarch(DummyJobId, start, finish, null, null, null, null, Destination, Origin, UserOutline,
				this.ValiantInfo, Soldiers,
				AnimationId, MarchType.GoBack, Resources, new JobMarchSummary(OriginalId, UserOutline.Id, StartDate, FinishDate,
					Origin, Destination, MarchType, DestinationInfo), DestinationInfo, result,null, null,
				WithAdditional
			);
			((IDependent<SyncRepository>)job).SetRepository(_inventories);
			((IDependent<MasterRepository>)job).SetRepository(_masters);
			return job;
		}

		bool? _isEnemy;

		/// <summary>
		/// 行軍は敵対相手かどうか（敵対ウィンドウの発生条件）
		/// 発生条件
		///　①行軍するプレイヤーと対象となるフィールドがお互いに同盟関係じゃない
		///　②行軍する部隊の種類が「侵略」「返却」「偵察」「大規模侵略」　のいずれか。
		///　③対象フィールドの種類が「プレイヤー」の都市
		///　④行軍する先が防衛する都市、もしくは元々の出発地が防衛する都市で、
		///　　迎撃していたモンスターに攻撃して帰ってくる「返却」でない事
		///　　※④の趣旨は、料理プレイにおいて街の防衛をしている間は敵対しない処理である。
		/// </summary>
		public bool IsEnemy
		{
			get
			{
				// Cached on first read, so later changes to MarchType, the destination, or the
				// player's city or alliance do not update it.
				if (_isEnemy == null)
				{
					_isEnemy = GetIsEnemy();
				}
				return _isEnemy.Value;
			}
		}

		bool GetIsEnemy()
		{
			// Only Go, GoBack, Scout and RallyAttack marches can be hostile.
			if (!CanBeEnemy(MarchType)) {
				return false;
			}

			if (Relationship == UserRelationship.Other)
			{
				// The player's own city position, from the sync repository.
				var position = _inventories.CityPosition.Item;

				//都市への侵攻
				if (Destination == position)
				{
					return true;
				}

				//都市からの迎撃に対する返却
				if (Origin == position && ArrivalResult != null)
				{
					return true;
				}

				//自分の同盟が支援や救援に行ってる場合も標的は敵対表記で返します
				var allianceId = _inventories.User.Item.Alliance?.Id;
				if (allianceId != null)
				{
					var allianceSummaryHolder = DestinationInfo as IAllianceSummaryHolder;
					var targetAllianceId = allianceSummaryHolder?.AllianceSummary?.Id;
					if (allianceId == targetAllianceId)
					{
						return true;
					}
				}
			}
			return false;
		}

		static bool CanBeEnemy(MarchType type)
		{
			switch (type)
			{
				case MarchType.Go:
				case MarchType.GoBack:
				case MarchType.Scout:
				case MarchType.RallyAttack:
					return true;
				default:
					return false;
			}
		}

		bool? _isReinforcementForPlayer;

		/// <summary>
		/// 自都市への増援移動そかどうか
		/// </summary>
		internal bool IsReinforcementForPlayer
		{
			get
			{
				if (_isReinforcementForPlayer == null)
				{
					_isReinforcementForPlayer = GetReinforcementForPlayer();
				}
				return _isReinforcementForPlayer.Value;
			}
		}

		/// <summary>
		/// True only for an Allied Reinforcement march whose Destination is the player's city; the
		/// result is cached by the property.
		/// </summary>
		bool GetReinforcementForPlayer()
		{
			if (Relationship == UserRelationship.Allied && MarchType == MarchType.Reinforcement)
			{
				var position = _inventories.CityPosition.Item;
				return Destination == position;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Returns null when the chosen array was never set.
		/// </summary>
		public IEnumerable<Soldier> GetTotalSoldiers()
		{
			//集結軍は総兵士
			return MarchType == MarchType.RallyAttack ? TotalSoldiers : Soldiers;
		}


		public MarchTargetType MarchTargetType
		{
			// DestinationInfo must be non-null here. Crystal-castle and user destinations map to
			// their target types, and anything else maps to None.
			get
			{
				//侵略目標がプレイヤーだった場合
				//侵略時にユーザアイドレス取得する場合
				if (DestinationInfo.Discriminator == FieldDestinationInfoType.CrystalCastle)
				{
					return MarchTargetType.CrystalCastle;
				}
				else if (DestinationInfo.Discriminator == FieldDestinationInfoType.User)
				{
					return MarchTargetType.PlayerEmpire;
				}

				return MarchTargetType.None;
			}
		}



		public override JobType Discriminator => JobType.March;

		public PositionIndex Origin { get; set; }

		public PositionIndex Destination { get; set; }

		public UserOutline UserOutline { get; set; }

		public ValiantInfo ValiantInfo { get; set; }

		public Soldier[] Soldiers { get; set; }

		public int AnimationId { get; set; }

		public MarchType MarchType { get; set; }

		public ParameterIndexedValue[] Resources { get; set; }

		public JobMarchSummary OriginalJob { get; set; }

		public FieldDestinationInfo DestinationInfo { get; set; }

		public MarchArrivalResult ArrivalResult { get; set; }

		public Soldier[] TotalSoldiers { get; set; }

		public int? RallyAttackId { get; set; }

		public InventoryItemHolder<RallyAttackInfo> RallyAttack
		{
			get
			{
				// Resolves RallyAttackId against the sync repository's rally attacks on each read,
				// without caching.
				return InventoryItemHolder.GetItemHolder<RallyAttackInfo>(_inventories.RallyAttacks, RallyAttackId);
			}
		}

		public bool? WithAdditional { get; set; }

		/// <summary>
		/// Returns the boxed field for a registered index, or null for any other index.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 1: return StartDate;
				case 2: return FinishDate;
				case 3: return OriginalFinishDate;
				case 4: return CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 6: return HelpInfo;
				case 7: return Origin;
				case 8: return Destination;
				case 9: return UserOutline;
				case 10: return ValiantInfo;
				case 11: return Soldiers;
				case 12: return AnimationId;
				case 13: return MarchType;
				case 14: return Resources;
				case 15: return OriginalJob;
				case 16: return DestinationInfo;
				case 17: return ArrivalResult;
				case 18: return TotalSoldiers;
				case 19: return RallyAttackId;
				case 20: return WithAdditional;
				default: return null;
			}
		}

		/// <summary>
		/// Handles only the indexes flagged true at registration and returns default(Number) for
		/// the rest.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)OriginalId;
				case 4: return (Number)(int?)CancelTypeInternal;
				case 5: return (Number)CanHelpRequest;
				case 7: return (Number)(int)Origin;
				case 8: return (Number)(int)Destination;
				case 12: return (Number)AnimationId;
				case 13: return (Number)(int)MarchType;
				case 19: return (Number)RallyAttackId;
				case 20: return (Number)WithAdditional;
			}
			return default(Number);
		}

		/// <summary>
		/// Casts the boxed value to the field's exact type, and an index outside 0 to 20 is
		/// ignored. Changing Origin or OriginalJob here does not clear the cached _start.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: OriginalId = (int)value; break;
				case 1: StartDate = (DateTimeOffset)value; break;
				case 2: FinishDate = (DateTimeOffset)value; break;
				case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
				case 4: CancelTypeInternal = (JobCancelType?)value; break;
				case 5: CanHelpRequest = (bool?)value; break;
				case 6: HelpInfo = (AllianceHelpInfo)value; break;
				case 7: Origin = (PositionIndex)value; break;
				case 8: Destination = (PositionIndex)value; break;
				case 9: UserOutline = (UserOutline)value; break;
				case 10: ValiantInfo = (ValiantInfo)value; break;
				case 11: Soldiers = (Soldier[])value; break;
				case 12: AnimationId = (int)value; break;
				case 13: MarchType = (MarchType)value; break;
				case 14: Resources = (ParameterIndexedValue[])value; break;
				case 15: OriginalJob = (JobMarchSummary)value; break;
				case 16: DestinationInfo = (FieldDestinationInfo)value; break;
				case 17: ArrivalResult = (MarchArrivalResult)value; break;
				case 18: TotalSoldiers = (Soldier[])value; break;
				case 19: RallyAttackId = (int?)value; break;
				case 20: WithAdditional = (bool?)value; break;
			}
		}

		/// <summary>
		/// Mirrors GetNumber's index set; enums and positions go through int.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: OriginalId = (int)value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = (bool?)value; break;
				case 7: Origin = (PositionIndex)(int)value; break;
				case 8: Destination = (PositionIndex)(int)value; break;
				case 12: AnimationId = (int)value; break;
				case 13: MarchType = (MarchType)(int)value; break;
				case 19: RallyAttackId = (int?)value; break;
				case 20: WithAdditional = (bool?)value; break;
			}
		}

		/// <summary>
		/// Stores the repository and forwards it only to nested members that are non-null.
		/// ValiantInfo and ArrivalResult are not included here.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
			if (OriginalJob != null) DependentExtensions.SetRepository<SyncRepository>(OriginalJob, repository);
			if (DestinationInfo != null) DependentExtensions.SetRepository<SyncRepository>(DestinationInfo, repository);
			if (TotalSoldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(TotalSoldiers, repository);
		}

		/// <summary>
		/// Forwards to ValiantInfo and ArrivalResult as well as the members reached by the sync
		/// injection.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
			if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
			if (OriginalJob != null) DependentExtensions.SetRepository<MasterRepository>(OriginalJob, repository);
			if (DestinationInfo != null) DependentExtensions.SetRepository<MasterRepository>(DestinationInfo, repository);
			if (ArrivalResult != null) DependentExtensions.SetRepository<MasterRepository>(ArrivalResult, repository);
			if (TotalSoldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(TotalSoldiers, repository);
		}
	}
}
