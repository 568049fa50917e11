/*
 * Alliance detail record for display, holding a full outline, description, leader and a few flags.
 * The static constructor registers six named fields by index, and IRecordAccessor Get and Set read
 * and write them by those same indexes, so all three must change together. Repository injection is
 * forwarded to the nested outline and leader, so they must be assigned before SetRepository is
 * called or they miss the repository.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 詳細, UI表示用 (フルサイズでAllianceOutlineを持っている)
	/// </summary>
	public class AllianceDetail
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		// convert
		public string LeaderName => Leader.User.Name;
		public int LeaderUserId => Leader.User.Id;
		public string Name => Outline.Name;
		public string Tag => Outline.Tag;
		public int Id => Outline.Id;

		public int[] AcquiredSymbolImageIds => Enumerable.Range(1, 4).ToArray();
		
		/// <summary>
		/// 全メンバー数情報を省いたアウトライン
		/// </summary>
		public AllianceOutline Outline { get; set; }
		
		/// <summary>
		/// 説明
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// 連合長
		/// </summary>
		public UserForAlliance Leader { get; set; }
		
		/// <summary>
		/// おすすめの国であるか
		/// </summary>
		public bool? IsRecommended { get; set; }
		
		/// <summary>
		/// 参加申請等している国民の人数
		/// </summary>
		public int? ApplicantsCount { get; set; }
		/// この国が属する世界の識別ID
		public int WorldId { get; set; }

public AllianceDetail()
		{
		}
		/// <summary>
		/// Clones outline and leader with DeepClone rather than keeping the passed references; null
		/// arguments leave those properties null.
		/// </summary>
		public AllianceDetail(AllianceOutline outline, string description, UserForAlliance leader, bool? isRecommended, int? applicantsCount, int worldId)
		{
			if (outline != null)
				Outline = outline.DeepClone();
			Description = description;
			if (leader != null)
				Leader = leader.DeepClone();
			IsRecommended = isRecommended;
			ApplicantsCount = applicantsCount;
			WorldId = worldId;
		}
		/// <summary>
		/// Copy constructor routed through the full constructor, so the copy gets its own cloned
		/// outline and leader.
		/// </summary>
		public AllianceDetail(AllianceDetail x) : this(x.Outline, x.Description, x.Leader, x.IsRecommended, x.ApplicantsCount, x.WorldId)
		{
		}

		static AllianceDetail()
		{
			// Field indexes 0 to 5 here must match the cases in Get and Set below.
			TypeRepository.Register(typeof(AllianceDetail), new ComplexTypeInfo(typeof(AllianceDetail), new []{new RecordFieldInfo(typeof (AllianceOutline), "outline", 0), new RecordFieldInfo(typeof (string), "description", 1), new RecordFieldInfo(typeof (UserForAlliance), "leader", 2), new RecordFieldInfo(typeof (bool?), "is_recommended", 3), new RecordFieldInfo(typeof (int?), "applicants_count", 4), new RecordFieldInfo(typeof (int), "world_id", 5)}, -1097038254, New));
		}
		/// <summary>
		/// Parameterless factory handed to the type registration.
		/// </summary>
		private static AllianceDetail New() => new AllianceDetail();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Outline;
				case 1: return Description;
				case 2: return Leader;
				case 3: return IsRecommended;
				case 4: return ApplicantsCount;
				case 5: return WorldId;
			}

			// Indexes outside 0 to 5 give null, and Set ignores them.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Outline = (AllianceOutline)value; break;
				case 1: Description = (string)value; break;
				case 2: Leader = (UserForAlliance)value; break;
				case 3: IsRecommended = (bool?)value; break;
				case 4: ApplicantsCount = (int?)value; break;
				case 5: WorldId = (int)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			//明示cast回避
			if (Outline != null) DependentExtensions.SetRepository<MasterRepository>(Outline, repository);
			if (Leader != null) DependentExtensions.SetRepository<MasterRepository>(Leader, repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Only Leader receives the sync repository; Outline takes just the master repository.
			_inventories = repository;
			//明示cast回避
			if (Leader != null) DependentExtensions.SetRepository<SyncRepository>(Leader, repository);
		}
	}
}
