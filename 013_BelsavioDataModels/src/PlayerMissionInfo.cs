/*
 * Holds one mission record (title, description, optional drama ID, category, completion condition,
 * weight, order and rewards) and exposes its fields by position to a generic record layer. The
 * static constructor registers the field layout with TypeRepository. The two accessor interfaces
 * then read and write fields by the same indexes 0 to 8, and the numeric one covers only the
 * integer fields. SetRepository stores the master repository and passes it on to the completion
 * condition and rewards. DramaMaster later uses that repository to resolve DramaMasterId, so
 * SetRepository must run before DramaMaster is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class PlayerMissionInfo :
        IRecordAccessor,
        IRecordNumberAccessor,
        IIdentifiable,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// コンパイラの生成コード用の拡張点です。
        /// </summary>
        protected MasterRepository _masters = default;

        /// <summary>ミッションID</summary>
        public int Id { get; set; }

        /// <summary>タイトル</summary>
        public string Title { get; set; }

        /// <summary>説明</summary>
        public string Description { get; set; }

        /// <summary>ドラマID</summary>
        public System.Nullable<int> DramaMasterId { get; set; }

        /// <summary>カテゴリ</summary>
        public int CategoryId { get; set; }

        /// <summary>完了条件</summary>
        public MissionCompletion Completion { get; set; }

        /// <summary>重み(値が大きいほど重要)</summary>
        public int Weight { get; set; }

        /// <summary>並び順</summary>
        public int Order { get; set; }

        /// <summary>報酬</summary>
        public RewardPlan[] Rewards { get; set; }

        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public PlayerMissionInfo() { }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="id">ミッションID</param>
        /// <param name="title">タイトル</param>
        /// <param name="description">説明</param>
        /// <param name="dramaMasterId">ドラマID</param>
        /// <param name="categoryId">カテゴリ</param>
        /// <param name="completion">完了条件</param>
        /// <param name="weight">重み(値が大きいほど重要)</param>
        /// <param name="order">並び順</param>
        /// <param name="rewards">報酬</param>
        public PlayerMissionInfo(int id, string title, string description, System.Nullable<int> dramaMasterId, int categoryId, MissionCompletion completion, int weight, int order, RewardPlan[] rewards)
        {
            Id = id;
            Title = title;
            Description = description;
            DramaMasterId = dramaMasterId;
            CategoryId = categoryId;
            Completion = completion;
            Weight = weight;
            Order = order;
            Rewards = rewards;
        }

        /// <summary>
        /// Runs once for the type and registers nine fields whose names and indexes must stay in
        /// step with the switch cases below. The fields flagged true (0, 3, 4, 6 and 7) are exactly
        /// the ones GetNumber and SetNumber handle. The final lambda yields an instance from the
        /// parameterless constructor, with every property at its default.
        /// </summary>
        static PlayerMissionInfo()
        {
            TypeRepository.Register(typeof(PlayerMissionInfo),
                new ComplexTypeInfo(
                    typeof(PlayerMissionInfo),
                    new[] {
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(string), "title", 1, false),
                        new RecordFieldInfo(typeof(string), "description", 2, false),
                        new RecordFieldInfo(typeof(System.Nullable<int>), "drama_master_id", 3, true),
                        new RecordFieldInfo(typeof(int), "category_id", 4, true),
                        new RecordFieldInfo(typeof(MissionCompletion), "completion", 5, false),
                        new RecordFieldInfo(typeof(int), "weight", 6, true),
                        new RecordFieldInfo(typeof(int), "order", 7, true),
                        new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 8, false)
                    }, 1500600965, () => new PlayerMissionInfo()));
        }

        /// <summary>
        /// An index outside 0 to 8 yields null rather than throwing, so a caller cannot tell an
        /// unknown index from a null Title or an empty DramaMasterId.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Title;
                case 2:
                    return Description;
                case 3:
                    return DramaMasterId;
                case 4:
                    return CategoryId;
                case 5:
                    return Completion;
                case 6:
                    return Weight;
                case 7:
                    return Order;
                case 8:
                    return Rewards;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Serves only the integer-typed fields; indexes 1, 2, 5, 8 and any other index return
        /// default(Number). Index 3 hands over the nullable DramaMasterId through Number's
        /// conversion from int?.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return DramaMasterId;
                case 4:
                    return CategoryId;
                case 6:
                    return Weight;
                case 7:
                    return Order;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Each case casts value to the property's exact type, so a value of another type throws
        /// InvalidCastException, and null for an int property such as Id throws on unboxing. Null
        /// is accepted for Title, Description, DramaMasterId, Completion and Rewards. Unknown
        /// indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Title = (string)value;
                    break;
                case 2:
                    Description = (string)value;
                    break;
                case 3:
                    DramaMasterId = (System.Nullable<int>)value;
                    break;
                case 4:
                    CategoryId = (int)value;
                    break;
                case 5:
                    Completion = (MissionCompletion)value;
                    break;
                case 6:
                    Weight = (int)value;
                    break;
                case 7:
                    Order = (int)value;
                    break;
                case 8:
                    Rewards = (RewardPlan[])value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Mirrors GetNumber: only 0, 3, 4, 6 and 7 are written, each converting the Number
        /// explicitly to int or int?, and any other index leaves the object unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    DramaMasterId = (System.Nullable<int>)value;
                    break;
                case 4:
                    CategoryId = (int)value;
                    break;
                case 6:
                    Weight = (int)value;
                    break;
                case 7:
                    Order = (int)value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// The interface Id wraps the integer Id via ToIdentity on each read, so it follows any
        /// later change to Id.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Keeps the repository for DramaMaster and forwards it to Completion and, through an
        /// extension method on the array, to Rewards. The null-conditional calls skip whichever of
        /// the two is still null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Completion?.SetRepository(repository);
            Rewards?.SetRepository(repository);
        }

        /// <summary>Dramaマスタ</summary>
        /// <returns>Dramaマスタを返却します。</returns> 
        public DramaMaster DramaMaster => this.MasterRepository.GetDrama(DramaMasterId);

    }
}
