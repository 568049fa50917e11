/*
 * A request that carries a template id and an optional skin template id. Its static constructor
 * registers a two-field record layout, and the index accessors read and write that layout.
 * IsSuppressIndicator is not part of the layout.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
   public struct GetFriendshipPointStoryOutlinesRequest : IShowingIndicatorRequest, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// MasterId
        /// </summary>
        public int TemplateId { get; set; }

        /// <summary>
        /// 衣装Id
        /// </summary>
        public int? SkinTemplateId { get; set; }

        /// <summary>
        /// ローディング表示が不要な場合にtrueを指定する
        /// </summary>
        public bool IsSuppressIndicator { get; set; }

        public GetFriendshipPointStoryOutlinesRequest(int templateId, int? skinTemplateId)
        {
         // Assigning default first makes every field assigned, including IsSuppressIndicator,
         // before the property setters run, as a struct constructor requires.
         this = default;
         TemplateId = templateId;
         SkinTemplateId = skinTemplateId;
        }

        static GetFriendshipPointStoryOutlinesRequest()
        {
            // The factory returns a default struct: template 0, no skin, indicator shown.
            TypeRepository.Register(typeof(GetFriendshipPointStoryOutlinesRequest), new ComplexTypeInfo(typeof(GetFriendshipPointStoryOutlinesRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "template_id", 0, true),
                new RecordFieldInfo(typeof(int?), "skin_template_id", 1, true),
            }, 655239436, () => default(GetFriendshipPointStoryOutlinesRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return TemplateId;
                // A null SkinTemplateId boxes to null, the same as an unknown index.
                case 1: return SkinTemplateId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)TemplateId;
                case 1: return (Number)SkinTemplateId;
            }
            return default(Number);
        }

        /// <summary>
        /// Through the interface a struct is boxed, so these writes change the boxed copy and not
        /// the caller's variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: TemplateId = (int)value; break;
                // (int?) unboxes null into an empty SkinTemplateId.
                case 1: SkinTemplateId = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: TemplateId = (int)value; break;
                case 1: SkinTemplateId = (int?)value; break;
            }
        }
    }
}
