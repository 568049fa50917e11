/*
 * Describes a quest completion for reading a story, named by an episode id and a
 * ValiantFriendshipPointStoryType. Both fields are registered with TypeRepository, episode_id at
 * index 0 and story_type at index 1. IRecordAccessor reads and writes them by those same indices.
 * Unlike the master-backed completions, it takes no repository and looks nothing up.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionReadValiantFriendshipPointStory : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.ReadValiantFriendshipPointStory;
        public int EpisodeId { get; set; }
        public ValiantFriendshipPointStoryType StoryType { get; set; }
        public QuestCompletionReadValiantFriendshipPointStory() { }
        public QuestCompletionReadValiantFriendshipPointStory(int episodeId, ValiantFriendshipPointStoryType storyType) {
            EpisodeId = episodeId;
            StoryType = storyType;
        }
        public QuestCompletionReadValiantFriendshipPointStory(QuestCompletionReadValiantFriendshipPointStory x)
            : this(x.EpisodeId, x.StoryType) {
        }
        static QuestCompletionReadValiantFriendshipPointStory() {
            TypeRepository.Register(typeof(QuestCompletionReadValiantFriendshipPointStory), new MergedChildTypeInfo(typeof(QuestCompletionReadValiantFriendshipPointStory), new[] {
                new RecordFieldInfo(typeof(int), "episode_id", 0),
                new RecordFieldInfo(typeof(ValiantFriendshipPointStoryType), "story_type", 1)
            }, -852758829, new System.Func<object>(New), 16));
        }
        private static QuestCompletionReadValiantFriendshipPointStory New() => new QuestCompletionReadValiantFriendshipPointStory();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return EpisodeId;
                // StoryType comes back boxed as its enum type, not as a plain number.
                case 1: return StoryType;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            // Index 1 unboxes to the enum, so a null there throws; indices other than 0 and 1 are
            // ignored.
            switch (index) {
                case 0: EpisodeId = (int)value; break;
                case 1: StoryType = (ValiantFriendshipPointStoryType)value; break;
            }
        }
    }
}
