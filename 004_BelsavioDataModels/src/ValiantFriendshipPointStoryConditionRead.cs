/*
 * Condition variant holding a single story id. It is registered as a merged child of
 * ValiantFriendshipPointStoryCondition, with story_id at index 0, and is created by New and filled
 * by Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Naming IRecordAccessor again re-implements the interface, so this class's Get and Set take
    /// the place of the base's empty ones.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionRead : ValiantFriendshipPointStoryCondition, IRecordAccessor
    {
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.Read;
        public int StoryId { get; set; }

        public ValiantFriendshipPointStoryConditionRead()
        {}

        public ValiantFriendshipPointStoryConditionRead(int storyId)
        {
            StoryId = storyId;
        }
        /// <summary>
        /// The base has no fields, so copying StoryId copies all state.
        /// </summary>
        public ValiantFriendshipPointStoryConditionRead(ValiantFriendshipPointStoryConditionRead x) : this(x.StoryId) {}

        static ValiantFriendshipPointStoryConditionRead()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRead), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRead), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "story_id", 0)}, -1889621199, new Func<object>(New), 2, null));
        }

        static ValiantFriendshipPointStoryConditionRead New() => new ValiantFriendshipPointStoryConditionRead();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return StoryId;
            }

            // Any index other than 0 returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // The value must be a boxed int; null throws NullReferenceException.
                case 0: StoryId = (int)value; break;
            }
        }
    }

}
