/*
 * Abstract root of a family of story conditions whose Level, Read and RewardPlan subclasses each
 * report their kind through Discriminator. The static New(disc) factory maps a kind to an empty
 * instance of the matching subclass. The static constructor registers the base as a merged type
 * that lists those three subclasses and has no fields of its own.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract class ValiantFriendshipPointStoryCondition : IRecordAccessor
    {
        /// <summary>
        /// The base reports the enum's default value, and each subclass overrides it with its own
        /// kind.
        /// </summary>
        public virtual ValiantFriendshipPointStoryConditionType Discriminator => default;

        public ValiantFriendshipPointStoryCondition()
        {}

        public ValiantFriendshipPointStoryCondition(ValiantFriendshipPointStoryCondition x) : this() {}
        public static ValiantFriendshipPointStoryCondition New(ValiantFriendshipPointStoryConditionType disc)
        {
            switch (disc)
            {
                case ValiantFriendshipPointStoryConditionType.Read:
                    return new ValiantFriendshipPointStoryConditionRead();
                case ValiantFriendshipPointStoryConditionType.RewardPlan:
                    return new ValiantFriendshipPointStoryConditionRewardPlan();
                case ValiantFriendshipPointStoryConditionType.Level:
                // Level is also the fallback, so any value not matched above, including an
                // undefined integer cast to the enum, gives a Level condition.
                default:
                    return new ValiantFriendshipPointStoryConditionLevel();
            }
        }

        static ValiantFriendshipPointStoryCondition()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryCondition), new GeneratedCommon.Reflection.MergedBaseTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryCondition), new GeneratedCommon.Reflection.RecordFieldInfo[]{}, 888329994, new global::System.Type[]{typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionLevel),typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRead),typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryConditionRewardPlan)}, null));
        }

        private static ValiantFriendshipPointStoryCondition New() => null;

        /// <summary>
        /// The base registers no fields, so Get returns null for every index and Set below ignores
        /// every call.
        /// </summary>
        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
            }

            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
            }
        }
    }

}
