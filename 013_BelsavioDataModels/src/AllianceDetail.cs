/*
 * Holds an alliance's detail record: its outline, description, leader, recommendation flag,
 * applicant count and world id. The static constructor registers the field layout with
 * TypeRepository, and the Get, Set, GetNumber and SetNumber accessors read and write fields by the
 * same indexes 0 to 5. Convenience properties such as Name, Tag and LeaderName read through
 * Outline and Leader, so those must be set before they are read. Repository injection is forwarded
 * to the nested Outline and Leader objects.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟詳細情報
    /// </summary>
    public class AllianceDetail : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories = null;

        protected MasterRepository _masters = null;

        /// <summary>
        /// 同盟リーダー名
        /// </summary>
        public string LeaderName => Leader.User.Name;

        /// <summary>
        /// 同盟リーダーのユーザーIdで「Name」を取得する為だけに存在する。
        /// </summary>
		public int LeaderUserId => Leader.User.Id;

		/// <summary>
		/// 同盟名
		/// </summary>
		public string Name => Outline.Name;

		/// <summary>
		/// 同盟タグ
		/// </summary>
		public string Tag => Outline.Tag;


		/// <summary>
		/// 同盟ID
		/// </summary>
		public int Id => Outline.Id;

        /// <summary>
        /// 同盟シンボル獲得画像Id
        /// </summary>
        public int[] AcquiredSymbolImageIds => Enumerable.Range(1, 4).ToArray();

        #region ForPropertyBinding

		/// <summary>
		/// 同盟概要情報
		/// </summary>
		public AllianceOutline Outline { get; set; }

        /// <summary>
        /// 同盟説明文
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 同盟リーダーの情報
        /// </summary>
        public UserForAlliance Leader { get; set; }

        /// <summary>
        /// 推薦アイコンの表示有無
        /// </summary>
        public bool? IsRecommended { get; set; }
        /// <summary>
        /// Nullable, so an absent count stays null rather than 0; it is one of the fields also
        /// reachable through GetNumber.
        /// </summary>
        public int? ApplicantsCount { get; set; }
        public int WorldId { get; set; }
        #endregion ForPropertyBinding

        /// <summary>
        /// The factory lambda registered in the static constructor calls this to create an empty
        /// instance.
        /// </summary>
        public AllianceDetail() { }

        public AllianceDetail(AllianceOutline outline, string description, UserForAlliance leader, bool? isRecommended, int? applicantsCount, int worldId)
        {
            this.Outline = outline;
            this.Description = description;
            this.Leader = leader;
            this.IsRecommended = isRecommended;
            this.ApplicantsCount = applicantsCount;
            this.WorldId = worldId;
        }


        /// <summary>
        /// Runs once before the type is first used, so the layout is registered by the time any
        /// AllianceDetail is created or accessed.
        /// </summary>
        static AllianceDetail()
        {
            // Registers each field with its wire name and index; the indexes must match the switch
            // cases in Get and Set, and the fields flagged true are exactly the three that
            // GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(AllianceDetail), new ComplexTypeInfo(typeof(AllianceDetail), new RecordFieldInfo[] { new RecordFieldInfo(typeof(AllianceOutline), "outline", 0, false), new RecordFieldInfo(typeof(string), "description", 1, false), new RecordFieldInfo(typeof(UserForAlliance), "leader", 2, false), new RecordFieldInfo(typeof(bool?), "is_recommended", 3, true), new RecordFieldInfo(typeof(int?), "applicants_count", 4, true), new RecordFieldInfo(typeof(int), "world_id", 5, true) }, 1307979960, () => new AllianceDetail()));
        }

        object IRecordAccessor.Get(int index)
        {
            // Unknown indexes return null instead of throwing.
            switch (index)
            {
                case 0:
                    return this.Outline;
                case 1:
                    return this.Description;
                case 2:
                    return this.Leader;
                case 3:
                    return this.IsRecommended;
                case 4:
                    return this.ApplicantsCount;
                case 5:
                    return this.WorldId;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only fields 3 to 5 have a Number form; any other index gives default(Number).
            switch (index)
            {
                case 3:
                    return this.IsRecommended;
                case 4:
                    return this.ApplicantsCount;
                case 5:
                    return this.WorldId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A value of the wrong type makes the cast throw, and a null value for index 5 throws
            // because WorldId is not nullable; an unknown index is ignored.
            switch (index)
            {
                case 0:
                    this.Outline = (AllianceOutline)value;
                    break;
                case 1:
                    this.Description = (string)value;
                    break;
                case 2:
                    this.Leader = (UserForAlliance)value;
                    break;
                case 3:
                    this.IsRecommended = (bool?)value;
                    break;
                case 4:
                    this.ApplicantsCount = (int?)value;
                    break;
                case 5:
                    this.WorldId = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 3:
                    this.IsRecommended = (bool?)value;
                    break;
                case 4:
                    this.ApplicantsCount = (int?)value;
                    break;
                case 5:
                    this.WorldId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Forwards to Leader only if Leader is already set; a Leader assigned after injection does
        /// not receive the repository through this path.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Leader != null) this.Leader.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Outline and Leader receive the master repository; Description and the scalar fields need
        /// none.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Outline != null) this.Outline.SetRepository(repository);
            if (this.Leader != null) this.Leader.SetRepository(repository);
        }
    }
}
