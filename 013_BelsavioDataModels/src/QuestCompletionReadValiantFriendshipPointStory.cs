/*
 * Describes a quest completion for reading a valiant friendship point story, given by an episode
 * id and a story type enum. Both fields are registered with TypeRepository at indexes 0 and 1. The
 * object interface passes the enum boxed as the enum type, while the Number interface converts it
 * through int in both directions.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionReadValiantFriendshipPointStory : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.ReadValiantFriendshipPointStory;
        public int EpisodeId { get; set; }
        public ValiantFriendshipPointStoryType StoryType { get; set; }
        public QuestCompletionReadValiantFriendshipPointStory() { }
        public QuestCompletionReadValiantFriendshipPointStory(int episodeId, ValiantFriendshipPointStoryType storyType)
        {
            EpisodeId = episodeId;
            StoryType = storyType;
        }
        static QuestCompletionReadValiantFriendshipPointStory()
        {
            TypeRepository.Register(typeof (QuestCompletionReadValiantFriendshipPointStory), new MergedChildTypeInfo(typeof (QuestCompletionReadValiantFriendshipPointStory), new RecordFieldInfo[2]
            {
                new RecordFieldInfo(typeof (int), "episode_id", 0, true),
                new RecordFieldInfo(typeof (ValiantFriendshipPointStoryType), "story_type", 1, true)
            }, 120135681, (Func<object>)(() => (object)new QuestCompletionReadValiantFriendshipPointStory()), new int?(16), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.EpisodeId;
                case 1:
                    // Boxed as the enum type, not as int, so callers get a
                    // ValiantFriendshipPointStoryType back.
                    return this.StoryType;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.EpisodeId;
                case 1:
                    // The enum goes through int first, and the conversion to Number is then taken
                    // from that int.
                    return (Number)(int)this.StoryType;
                default:
                    // Indexes other than 0 and 1 return a default Number.
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.EpisodeId = (int)value;
                    break;
                case 1:
                    // Unboxes to the enum type; a null value throws NullReferenceException.
                    this.StoryType = (ValiantFriendshipPointStoryType)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.EpisodeId = (int)value;
                    break;
                case 1:
                    // Casting an int to an enum does not check it against the declared members.
                    // Any integer the Number yields, such as 99, is stored unchanged.
                    this.StoryType = (ValiantFriendshipPointStoryType)(int)value;
                    break;
            }
        }
    }
}
