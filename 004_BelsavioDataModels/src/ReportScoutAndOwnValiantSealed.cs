/*
 * Two report records, a scout report and an own-valiant-sealed report, extend Report and store
 * their fields both as typed properties and by integer index. The field table registered in each
 * static constructor, the index switches in IRecordAccessor.Get and Set, and the constructors must
 * all list the same fields in the same order. Repositories arrive after construction through the
 * two IDependent SetRepository calls, which store them and pass them on to nested records. A few
 * computed properties choose between two alternative stores of the same data, and ReportExtensions
 * projects any report sequence to outlines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GraphTool;
namespace Belsavio.DataModels
{
	/// <summary>
	/// Scout report: reads and writes its 23 indexed fields, 0 to 22, through IRecordAccessor, and
	/// picks between alternative valiant and reinforcement stores through computed properties.
	/// </summary>
	public class ReportScout : Report, IPositionalReport, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// Prefers the first element of ValiantInfos, and uses the valiant outlines only when that
		/// element is null. For example, if ValiantInfos is null or empty and Valiants is [v1, v2],
		/// the result is v1.Info, even when v1.Info is null. A null first element in ValiantInfos
		/// also triggers the fallback. The result is null when both arrays are null or empty.
		/// </summary>
		public Belsavio.DataModels.ValiantInfo DefenseValiantInfo
		{
			get
			{
				{
					var da = (ValiantInfos);
					var db = da?.FirstOrDefault();
					var dg = db == null
						? ((Valiants))?.Select(x => x.Info).FirstOrDefault()
						: db;
					return dg;
				}
			}
		}
		/// <summary>
		/// Either array may be null; each goes through EmptyIfNull before Merge combines them, so a
		/// report with no reinforcements still yields its own soldiers.
		/// </summary>
		public IEnumerable<Belsavio.DataModels.Soldier> SoldiersWithReinforce
		{
			get => ((Soldiers)).EmptyIfNull().Merge(ReinforceSoldiers.EmptyIfNull());
		}
		/// <summary>
		/// Passes _masters, which this class assigns only in
		/// IDependent&lt;MasterRepository&gt;.SetRepository, so the displays depend on that call
		/// having happened first.
		/// </summary>
		public IEnumerable<Belsavio.DataModels.AbilityDisplay> GetBoostAbilityDisplays() => Belsavio.DataModels.AbilityDisplay.Create(((BoostAbilities)).EmptyIfNull(), _masters);
		/// <summary>
		/// Chooses by null, not by content. A non-null but empty ReinforceUserOutlines wins and
		/// yields no users, even when ReinforceUsers has entries. Both element types are returned
		/// through the IUser interface.
		/// </summary>
		public IEnumerable<Belsavio.DataModels.IUser> ActualReinforceUsers
		{
			get
			{
				{
					IEnumerable<Belsavio.DataModels.IUser> da = (ReinforceUserOutlines);
					var dc = da ?? ReinforceUsers;
					return dc;
				}
			}
		}
		/// <summary>
		/// Fixed per class; it tells Scout apart from the other Report subtypes.
		/// </summary>
		public override Belsavio.DataModels.ReportType Discriminator
		{
			get => Belsavio.DataModels.ReportType.Scout;
		}
		public GlobalPosition Position
		{
			get;
			set;
		}
		public bool IsSuccess
		{
			get;
			set;
		}
		public ParameterIndexedValue[] Resources
		{
			get;
			set;
		}
		public Belsavio.DataModels.Soldier[] Soldiers
		{
			get;
			set;
		}
		public Belsavio.DataModels.Soldier[] ReinforceSoldiers
		{
			get;
			set;
		}
		/// <summary>
		/// Internal; outside code reaches reinforcing users through ActualReinforceUsers.
		/// </summary>
		internal Belsavio.DataModels.User[] ReinforceUsers
		{
			get;
			set;
		}
		/// <summary>
		/// Takes priority over ReinforceUsers in ActualReinforceUsers whenever it is non-null.
		/// </summary>
		internal Belsavio.DataModels.UserOutline[] ReinforceUserOutlines
		{
			get;
			set;
		}
		/// <summary>
		/// Internal; DefenseValiantInfo reads it only as the fallback after ValiantInfos.
		/// </summary>
		internal Belsavio.DataModels.ValiantOutline[] Valiants
		{
			get;
			set;
		}
		/// <summary>
		/// Internal; its first element is the primary source for DefenseValiantInfo.
		/// </summary>
		internal Belsavio.DataModels.ValiantInfo[] ValiantInfos
		{
			get;
			set;
		}
		public Belsavio.DataModels.BuildingOutline[] Buildings
		{
			get;
			set;
		}
		public AbilityIndexedValue[] BoostAbilities
		{
			get;
			set;
		}
		public Belsavio.DataModels.ScoutAbility ScoutAbility
		{
			get;
			set;
		}
		public Belsavio.DataModels.UserOutline Opponent
		{
			get;
			set;
		}
		public ReportScout()
		{
		}
		/// <summary>
		/// Each non-null reference argument is deep-cloned, and each sequence is turned into a new
		/// array of clones, so the report does not share nested objects with the caller. A null
		/// argument leaves its property null. Value-type arguments and scoutAbility are assigned as
		/// given.
		/// </summary>
		public ReportScout(Belsavio.DataModels.ReportId reportId, Int32 userId, String title, String subTitle, String body, Nullable<Int32> bannerId, DateTimeOffset date, Nullable<Boolean> isRead, Nullable<Boolean> isProtected, Nullable<Boolean> isReplied, GlobalPosition position, Boolean isSuccess, IEnumerable<ParameterIndexedValue> resources, IEnumerable<Belsavio.DataModels.Soldier> soldiers, IEnumerable<Belsavio.DataModels.Soldier> reinforceSoldiers, IEnumerable<Belsavio.DataModels.User> reinforceUsers, IEnumerable<Belsavio.DataModels.UserOutline> reinforceUserOutlines, IEnumerable<Belsavio.DataModels.ValiantOutline> valiants, IEnumerable<Belsavio.DataModels.ValiantInfo> valiantInfos, IEnumerable<Belsavio.DataModels.BuildingOutline> buildings, IEnumerable<AbilityIndexedValue> boostAbilities, Belsavio.DataModels.ScoutAbility scoutAbility, Belsavio.DataModels.UserOutline opponent)
		{
			if (reportId != null) ReportId = reportId.DeepClone();
			UserId = userId;
			Title = title;
			SubTitle = subTitle;
			Body = body;
			BannerId = bannerId;
			Date = date;
			IsRead = isRead;
			IsProtected = isProtected;
			IsReplied = isReplied;
			if (position != null) Position = position.DeepClone();
			IsSuccess = isSuccess;
			if (resources != null) Resources = resources.Select(a => a.DeepClone()).ToArray();
			if (soldiers != null) Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
			if (reinforceSoldiers != null) ReinforceSoldiers = reinforceSoldiers.Select(a => a.DeepClone()).ToArray();
			if (reinforceUsers != null) ReinforceUsers = reinforceUsers.Select(a => a.DeepClone()).ToArray();
			if (reinforceUserOutlines != null) ReinforceUserOutlines = reinforceUserOutlines.Select(a => a.DeepClone()).ToArray();
			if (valiants != null) Valiants = valiants.Select(a => a.DeepClone()).ToArray();
			if (valiantInfos != null) ValiantInfos = valiantInfos.Select(a => a.DeepClone()).ToArray();
			if (buildings != null) Buildings = buildings.Select(a => a.DeepClone()).ToArray();
			if (boostAbilities != null) BoostAbilities = boostAbilities.Select(a => a.DeepClone()).ToArray();
			ScoutAbility = scoutAbility;
			if (opponent != null) Opponent = opponent.DeepClone();
		}
		/// <summary>
		/// Sends every field of x back through the full constructor, so the copy gets fresh clones
		/// of all nested objects. x must be non-null, or reading its members throws.
		/// </summary>
		public ReportScout(ReportScout x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.Position, x.IsSuccess, x.Resources, x.Soldiers, x.ReinforceSoldiers, x.ReinforceUsers, x.ReinforceUserOutlines, x.Valiants, x.ValiantInfos, x.Buildings, x.BoostAbilities, x.ScoutAbility, x.Opponent)
		{
		}
		/// <summary>
		/// Runs once, before the type is first used, and registers the schema used to read and
		/// write this record. Each index here must match the same case in Get and Set. A new field
		/// therefore needs a new entry here, a case in both switches, and a constructor parameter.
		/// </summary>
		static ReportScout()
		{
			TypeRepository.Register(typeof(ReportScout),
				new MergedChildTypeInfo(
					type: typeof(ReportScout),
					fields: new RecordFieldInfo[]
					{
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ReportId),
							name: "report_id",
							index: 0),
						new RecordFieldInfo(
							type: typeof(Int32),
							name: "user_id",
							index: 1),
						new RecordFieldInfo(
							type: typeof(String),
							name: "title",
							index: 2),
						new RecordFieldInfo(
							type: typeof(String),
							name: "sub_title",
							index: 3),
						new RecordFieldInfo(
							type: typeof(String),
							name: "body",
							index: 4),
						new RecordFieldInfo(
							type: typeof(Nullable<Int32>),
							name: "banner_id",
							index: 5),
						new RecordFieldInfo(
							type: typeof(DateTimeOffset),
							name: "date",
							index: 6),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_read",
							index: 7),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_protected",
							index: 8),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_replied",
							index: 9),
						new RecordFieldInfo(
							type: typeof(GlobalPosition),
							name: "position",
							index: 10),
						new RecordFieldInfo(
							type: typeof(Boolean),
							name: "is_success",
							index: 11),
						new RecordFieldInfo(
							type: typeof(ParameterIndexedValue[]),
							name: "resources",
							index: 12),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.Soldier[]),
							name: "soldiers",
							index: 13),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.Soldier[]),
							name: "reinforce_soldiers",
							index: 14),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.User[]),
							name: "reinforce_users",
							index: 15),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.UserOutline[]),
							name: "reinforce_user_outlines",
							index: 16),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ValiantOutline[]),
							name: "valiants",
							index: 17),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ValiantInfo[]),
							name: "valiant_infos",
							index: 18),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.BuildingOutline[]),
							name: "buildings",
							index: 19),
						new RecordFieldInfo(
							type: typeof(AbilityIndexedValue[]),
							name: "boost_abilities",
							index: 20),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ScoutAbility),
							name: "scout_ability",
							index: 21),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.UserOutline),
							name: "opponent",
							index: 22),
					},
					discriminatorHashCode: -1318911871,
					constructor: New,
					unchallengedMaxSerializeCount: 3));
		}
		/// <summary>
		/// Factory handed to the registration; it builds an empty report whose fields are then
		/// filled one index at a time through Set.
		/// </summary>
		static ReportScout New() => new ReportScout();
		/// <summary>
		/// Returns the property for a schema index, with value types boxed. Any index outside 0 to
		/// 22 returns null rather than throwing.
		/// </summary>
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return ReportId;
				case 1: return UserId;
				case 2: return Title;
				case 3: return SubTitle;
				case 4: return Body;
				case 5: return BannerId;
				case 6: return Date;
				case 7: return IsRead;
				case 8: return IsProtected;
				case 9: return IsReplied;
				case 10: return Position;
				case 11: return IsSuccess;
				case 12: return Resources;
				case 13: return Soldiers;
				case 14: return ReinforceSoldiers;
				case 15: return ReinforceUsers;
				case 16: return ReinforceUserOutlines;
				case 17: return Valiants;
				case 18: return ValiantInfos;
				case 19: return Buildings;
				case 20: return BoostAbilities;
				case 21: return ScoutAbility;
				case 22: return Opponent;
				default: return null;
			}
		}
		/// <summary>
		/// Casts value to the field's declared type, so a mismatched type throws
		/// InvalidCastException. Null passed for UserId, Date or IsSuccess throws when unboxed. An
		/// unknown index is ignored without error.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0: ReportId = (Belsavio.DataModels.ReportId)value; break;
				case 1: UserId = (Int32)value; break;
				case 2: Title = (String)value; break;
				case 3: SubTitle = (String)value; break;
				case 4: Body = (String)value; break;
				case 5: BannerId = (Nullable<Int32>)value; break;
				case 6: Date = (DateTimeOffset)value; break;
				case 7: IsRead = (Nullable<Boolean>)value; break;
				case 8: IsProtected = (Nullable<Boolean>)value; break;
				case 9: IsReplied = (Nullable<Boolean>)value; break;
				case 10: Position = (GlobalPosition)value; break;
				case 11: IsSuccess = (Boolean)value; break;
				case 12: Resources = (ParameterIndexedValue[])value; break;
				case 13: Soldiers = (Belsavio.DataModels.Soldier[])value; break;
				case 14: ReinforceSoldiers = (Belsavio.DataModels.Soldier[])value; break;
				case 15: ReinforceUsers = (Belsavio.DataModels.User[])value; break;
				case 16: ReinforceUserOutlines = (Belsavio.DataModels.UserOutline[])value; break;
				case 17: Valiants = (Belsavio.DataModels.ValiantOutline[])value; break;
				case 18: ValiantInfos = (Belsavio.DataModels.ValiantInfo[])value; break;
				case 19: Buildings = (Belsavio.DataModels.BuildingOutline[])value; break;
				case 20: BoostAbilities = (AbilityIndexedValue[])value; break;
				case 21: ScoutAbility = (Belsavio.DataModels.ScoutAbility)value; break;
				case 22: Opponent = (Belsavio.DataModels.UserOutline)value; break;
			}
		}
		/// <summary>
		/// Stores the master repository and passes it to each non-null nested record or array.
		/// Resources, BoostAbilities, Position and ScoutAbility are not passed it. Records assigned
		/// after this call do not receive the repository unless it is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (ReinforceSoldiers != null) ReinforceSoldiers.SetRepository(repository);
			if (ReinforceUsers != null) ReinforceUsers.SetRepository(repository);
			if (ReinforceUserOutlines != null) ReinforceUserOutlines.SetRepository(repository);
			if (Valiants != null) Valiants.SetRepository(repository);
			if (ValiantInfos != null) ValiantInfos.SetRepository(repository);
			if (Buildings != null) Buildings.SetRepository(repository);
			if (Opponent != null) Opponent.SetRepository(repository);
		}
		/// <summary>
		/// Same pattern for the sync repository, stored in _inventories. Unlike the master call,
		/// this one does not pass the repository to ValiantInfos.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (ReinforceSoldiers != null) ReinforceSoldiers.SetRepository(repository);
			if (ReinforceUsers != null) ReinforceUsers.SetRepository(repository);
			if (ReinforceUserOutlines != null) ReinforceUserOutlines.SetRepository(repository);
			if (Valiants != null) Valiants.SetRepository(repository);
			if (Buildings != null) Buildings.SetRepository(repository);
			if (Opponent != null) Opponent.SetRepository(repository);
		}
	}
	/// <summary>
	/// Own-valiant-sealed report: the same record pattern with 16 indexed fields, 0 to 15, holding
	/// a single valiant rather than arrays.
	/// </summary>
	public class ReportOwnValiantSealed : Report, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// ValiantInfo wins when set; otherwise the outline's Info is used. The result is null when
		/// both are null.
		/// </summary>
		public Belsavio.DataModels.ValiantInfo SealedValiantInfo
		{
			get
			{
				return
					ValiantInfo ??
					this.ValiantOutline?.Info;
			}
		}
		/// <summary>
		/// Distinguishes this subtype as OwnValiantSealed.
		/// </summary>
		public override Belsavio.DataModels.ReportType Discriminator
		{
			get => Belsavio.DataModels.ReportType.OwnValiantSealed;
		}
		public Belsavio.DataModels.SealedFriendshipPointInfo FriendshipPointInfo
		{
			get;
			set;
		}
		/// <summary>
		/// Internal; read from outside only as the fallback inside SealedValiantInfo.
		/// </summary>
		internal Belsavio.DataModels.ValiantOutline ValiantOutline
		{
			get;
			set;
		}
		/// <summary>
		/// Internal; the primary source for SealedValiantInfo.
		/// </summary>
		internal Belsavio.DataModels.ValiantInfo ValiantInfo
		{
			get;
			set;
		}
		public Belsavio.DataModels.UserOutline UserOutline
		{
			get;
			set;
		}
		public Belsavio.DataModels.MemorialTitleOutline MemorialTitle
		{
			get;
			set;
		}
		public GlobalPosition Position
		{
			get;
			set;
		}
		public ReportOwnValiantSealed()
		{
		}
		/// <summary>
		/// Deep-clones every non-null reference argument; null arguments leave the property null,
		/// and value types and nullables are copied directly.
		/// </summary>
		public ReportOwnValiantSealed(Belsavio.DataModels.ReportId reportId, Int32 userId, String title, String subTitle, String body, Nullable<Int32> bannerId, DateTimeOffset date, Nullable<Boolean> isRead, Nullable<Boolean> isProtected, Nullable<Boolean> isReplied, Belsavio.DataModels.SealedFriendshipPointInfo friendshipPointInfo, Belsavio.DataModels.ValiantOutline valiantOutline, Belsavio.DataModels.ValiantInfo valiantInfo, Belsavio.DataModels.UserOutline userOutline, Belsavio.DataModels.MemorialTitleOutline memorialTitle, GlobalPosition position)
		{
			if (reportId != null) ReportId = reportId.DeepClone();
			UserId = userId;
			Title = title;
			SubTitle = subTitle;
			Body = body;
			BannerId = bannerId;
			Date = date;
			IsRead = isRead;
			IsProtected = isProtected;
			IsReplied = isReplied;
			if (friendshipPointInfo != null) FriendshipPointInfo = friendshipPointInfo.DeepClone();
			if (valiantOutline != null) ValiantOutline = valiantOutline.DeepClone();
			if (valiantInfo != null) ValiantInfo = valiantInfo.DeepClone();
			if (userOutline != null) UserOutline = userOutline.DeepClone();
			if (memorialTitle != null) MemorialTitle = memorialTitle.DeepClone();
			if (position != null) Position = position.DeepClone();
		}
		/// <summary>
		/// Copies by cloning every nested object of x again through the full constructor; x must be
		/// non-null.
		/// </summary>
		public ReportOwnValiantSealed(ReportOwnValiantSealed x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.FriendshipPointInfo, x.ValiantOutline, x.ValiantInfo, x.UserOutline, x.MemorialTitle, x.Position)
		{
		}
		/// <summary>
		/// Registers the 16-field schema; indices 0 to 9 use the same names and types as the scout
		/// report's shared Report fields, and every index must match the switches below.
		/// </summary>
		static ReportOwnValiantSealed()
		{
			TypeRepository.Register(typeof(ReportOwnValiantSealed),
				new MergedChildTypeInfo(
					type: typeof(ReportOwnValiantSealed),
					fields: new RecordFieldInfo[]
					{
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ReportId),
							name: "report_id",
							index: 0),
						new RecordFieldInfo(
							type: typeof(Int32),
							name: "user_id",
							index: 1),
						new RecordFieldInfo(
							type: typeof(String),
							name: "title",
							index: 2),
						new RecordFieldInfo(
							type: typeof(String),
							name: "sub_title",
							index: 3),
						new RecordFieldInfo(
							type: typeof(String),
							name: "body",
							index: 4),
						new RecordFieldInfo(
							type: typeof(Nullable<Int32>),
							name: "banner_id",
							index: 5),
						new RecordFieldInfo(
							type: typeof(DateTimeOffset),
							name: "date",
							index: 6),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_read",
							index: 7),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_protected",
							index: 8),
						new RecordFieldInfo(
							type: typeof(Nullable<Boolean>),
							name: "is_replied",
							index: 9),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.SealedFriendshipPointInfo),
							name: "friendship_point_info",
							index: 10),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ValiantOutline),
							name: "valiant_outline",
							index: 11),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.ValiantInfo),
							name: "valiant_info",
							index: 12),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.UserOutline),
							name: "user_outline",
							index: 13),
						new RecordFieldInfo(
							type: typeof(Belsavio.DataModels.MemorialTitleOutline),
							name: "memorial_title",
							index: 14),
						new RecordFieldInfo(
							type: typeof(GlobalPosition),
							name: "position",
							index: 15),
					},
					discriminatorHashCode: 1999219989,
					constructor: New,
					unchallengedMaxSerializeCount: 10));
		}
		/// <summary>
		/// Empty instance used by the registered schema before its fields are set by index.
		/// </summary>
		static ReportOwnValiantSealed New() => new ReportOwnValiantSealed();
		/// <summary>
		/// Maps indices 0 to 15 to properties; any other index yields null.
		/// </summary>
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: return ReportId;
				case 1: return UserId;
				case 2: return Title;
				case 3: return SubTitle;
				case 4: return Body;
				case 5: return BannerId;
				case 6: return Date;
				case 7: return IsRead;
				case 8: return IsProtected;
				case 9: return IsReplied;
				case 10: return FriendshipPointInfo;
				case 11: return ValiantOutline;
				case 12: return ValiantInfo;
				case 13: return UserOutline;
				case 14: return MemorialTitle;
				case 15: return Position;
				default: return null;
			}
		}
		/// <summary>
		/// A wrong value type throws InvalidCastException, null for UserId or Date throws when
		/// unboxed, and unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0: ReportId = (Belsavio.DataModels.ReportId)value; break;
				case 1: UserId = (Int32)value; break;
				case 2: Title = (String)value; break;
				case 3: SubTitle = (String)value; break;
				case 4: Body = (String)value; break;
				case 5: BannerId = (Nullable<Int32>)value; break;
				case 6: Date = (DateTimeOffset)value; break;
				case 7: IsRead = (Nullable<Boolean>)value; break;
				case 8: IsProtected = (Nullable<Boolean>)value; break;
				case 9: IsReplied = (Nullable<Boolean>)value; break;
				case 10: FriendshipPointInfo = (Belsavio.DataModels.SealedFriendshipPointInfo)value; break;
				case 11: ValiantOutline = (Belsavio.DataModels.ValiantOutline)value; break;
				case 12: ValiantInfo = (Belsavio.DataModels.ValiantInfo)value; break;
				case 13: UserOutline = (Belsavio.DataModels.UserOutline)value; break;
				case 14: MemorialTitle = (Belsavio.DataModels.MemorialTitleOutline)value; break;
				case 15: Position = (GlobalPosition)value; break;
			}
		}
		/// <summary>
		/// Stores the master repository and passes it to the non-null valiant outline, valiant info
		/// and user outline. FriendshipPointInfo, MemorialTitle and Position are not passed it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (ValiantOutline != null) ValiantOutline.SetRepository(repository);
			if (ValiantInfo != null) ValiantInfo.SetRepository(repository);
			if (UserOutline != null) UserOutline.SetRepository(repository);
		}
		/// <summary>
		/// Passes the sync repository to the valiant outline and user outline only; ValiantInfo
		/// receives just the master repository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (ValiantOutline != null) ValiantOutline.SetRepository(repository);
			if (UserOutline != null) UserOutline.SetRepository(repository);
		}
	}
	public static class ReportExtensions
	{
		/// <summary>
		/// Lazy projection: ToOutline runs only when the result is enumerated, and again on every
		/// enumeration. A null reports sequence makes Select throw ArgumentNullException at the
		/// call.
		/// </summary>
		public static IEnumerable<Belsavio.DataModels.ReportOutline> ToOutlines(this IEnumerable<Report> reports) => reports.Select(x => x.ToOutline());
	}
}
