/*
 * Pairs a friendship-point story outline with a story type for display. Title, Status and
 * EpisodeNumber read through to the outline on each access rather than being copied.
 */
namespace Belsavio.Pages.Valiant
{
    public class ValiantFriendshipPointStoryContentModel
    {
        public ValiantFriendshipPointStoryContentModel(
            DataModels.ValiantFriendshipPointStoryOutline outline,
            DataModels.ValiantFriendshipPointStoryType type)
        {
            Outline = outline;
            Type = type;
        }
        public DataModels.ValiantFriendshipPointStoryOutline Outline { get; private set; }
        public string Title { get { return Outline.Title; } }
        public DataModels.ValiantFriendshipPointStoryStatus Status { get { return Outline.Status; } }
        public int? EpisodeNumber { get { return Outline.EpisodeNumber; } }
        public DataModels.ValiantFriendshipPointStoryType Type { get; private set; }
    }
}
