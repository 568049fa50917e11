/*
 * Condition variant that carries a template id and a required level. It is registered as a merged
 * child of ValiantFriendshipPointStoryCondition, with template_id at index 0 and required_level at
 * index 1. The record layer builds it through New and fills it with Set using those indexes.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Listing IRecordAccessor again makes this class re-implement the interface, so for this type
    /// its explicit Get and Set below replace the base's empty ones.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionLevel : ValiantFriendshipPointStoryCondition, IRecordAccessor
    {
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.Level;
        public int TemplateId { get; set; }
        public int RequiredLevel { get; set; }

        public ValiantFriendshipPointStoryConditionLevel()
        {}

        public ValiantFriendshipPointStoryConditionLevel(int templateId, int requiredLevel)
        {
            TemplateId = templateId;
            RequiredLevel = requiredLevel;
        }
        public ValiantFriendshipPointStoryConditionLevel(ValiantFriendshipPointStoryConditionLevel x) : this(x.TemplateId, x.RequiredLevel) {}

        static ValiantFriendshipPointStoryConditionLevel()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionLevel), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionLevel), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "template_id", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "required_level", 1)}, 1235627361, new Func<object>(New), 1, null));
        }

        /// <summary>
        /// Returns the concrete type, which still converts to Func&lt;object&gt; in the
        /// registration because the return type is a reference type.
        /// </summary>
        static ValiantFriendshipPointStoryConditionLevel New() => new ValiantFriendshipPointStoryConditionLevel();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return TemplateId;
                case 1: return RequiredLevel;
            }

            // Indexes other than 0 and 1 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // Values must be boxed ints; a boxed long throws InvalidCastException, and unknown
                // indexes are ignored.
                case 0: TemplateId = (int)value; break;
                case 1: RequiredLevel = (int)value; break;
            }
        }
    }

}
