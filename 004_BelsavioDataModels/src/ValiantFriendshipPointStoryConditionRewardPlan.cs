/*
 * Condition variant holding one free-text description. It is registered as a merged child of
 * ValiantFriendshipPointStoryCondition, with description at index 0, and is created through New
 * and filled through Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Re-listing IRecordAccessor makes the explicit Get and Set below the ones used for this type
    /// instead of the base's empty ones.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionRewardPlan : ValiantFriendshipPointStoryCondition, IRecordAccessor
    {
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.RewardPlan;
        public string Description { get; set; }

        public ValiantFriendshipPointStoryConditionRewardPlan()
        {}

        public ValiantFriendshipPointStoryConditionRewardPlan(string description)
        {
            Description = description;
        }
        /// <summary>
        /// Strings are immutable, so sharing the reference with x has the same effect as copying
        /// it.
        /// </summary>
        public ValiantFriendshipPointStoryConditionRewardPlan(ValiantFriendshipPointStoryConditionRewardPlan x) : this(x.Description) {}

        static ValiantFriendshipPointStoryConditionRewardPlan()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRewardPlan), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRewardPlan), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 0)}, -1733167846, new Func<object>(New), 3, null));
        }

        static ValiantFriendshipPointStoryConditionRewardPlan New() => new ValiantFriendshipPointStoryConditionRewardPlan();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Description;
            }

            // Any index other than 0 returns null, as does an unset Description.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // The string cast accepts null, and any non-string value throws
                // InvalidCastException.
                case 0: Description = (string)value; break;
            }
        }
    }

}
