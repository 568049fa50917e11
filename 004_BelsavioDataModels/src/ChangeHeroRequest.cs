/*
 * A request that carries a single integer hero template id. The static constructor registers the
 * id with TypeRepository as field hero_template_id at index 0. The record layer can then create an
 * instance through New and move the value through Get and Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ヒーロー変更リクエスト
    /// </summary>
    public class ChangeHeroRequest
    : IRecordAccessor
    {
        /// <summary>
        /// ヒーローマスターID
        /// </summary>
        public int HeroTemplateId { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeHeroRequest()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="heroTemplateId">ヒーローマスターID</param>
        public ChangeHeroRequest(int heroTemplateId)
        {
            this.HeroTemplateId = heroTemplateId;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangeHeroRequest(ChangeHeroRequest x)
        : this(x.HeroTemplateId)
        {
        }

        /// <summary>
        /// Runs once, on first use of the type. Index 0 here must match the case in Get and Set.
        /// </summary>
        static ChangeHeroRequest()
        {
            TypeRepository.Register(
                typeof(ChangeHeroRequest),
                new ComplexTypeInfo(
                    typeof(ChangeHeroRequest),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "hero_template_id", 0),
                    },
                    0x235ef746,
                    New,
                    null
                )
            );
        }

        static ChangeHeroRequest New() => new ChangeHeroRequest();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // Returns the int boxed as an object. Any other index returns null.
                    return HeroTemplateId;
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
                    HeroTemplateId = (int)value;
                    break;
            }
        }
    }
}
