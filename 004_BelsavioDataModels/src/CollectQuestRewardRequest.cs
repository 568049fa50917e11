/*
 * A request that carries one integer Id. It is registered with TypeRepository as field id at index
 * 0, so the record layer can create an empty instance through New and set or read the Id by index.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// クエスト報酬回収リクエスト
    /// </summary>
    public class CollectQuestRewardRequest
    : IRecordAccessor
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CollectQuestRewardRequest()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ID</param>
        public CollectQuestRewardRequest(int id)
        {
            // An int is copied by value, so an instance made by the copy constructor keeps its own
            // Id.
            this.Id = id;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public CollectQuestRewardRequest(CollectQuestRewardRequest x)
        : this(x.Id)
        {
        }

        /// <summary>
        /// Runs once, on first use of the type. Index 0 must match the case in Get and Set.
        /// </summary>
        static CollectQuestRewardRequest()
        {
            TypeRepository.Register(
                typeof(CollectQuestRewardRequest),
                new ComplexTypeInfo(
                    typeof(CollectQuestRewardRequest),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0),
                    },
                    -0x679480e6,
                    New,
                    null
                )
            );
        }

        static CollectQuestRewardRequest New() => new CollectQuestRewardRequest();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // Returns the Id boxed as an object. Any other index returns null.
                    return Id;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // Unboxing needs a boxed int: null throws NullReferenceException and any other
                    // type throws InvalidCastException. Any other index is ignored.
                    Id = (int)value;
                    break;
            }
        }
    }
}
