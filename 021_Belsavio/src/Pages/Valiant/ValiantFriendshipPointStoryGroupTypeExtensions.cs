using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public static class ValiantFriendshipPointStoryGroupTypeExtensions
    {
        /// <summary>
        /// The group's name in the current language, as its tab shows it.
        /// </summary>
        public static string Term(this ValiantFriendshipPointStoryGroupType type)
        {
            return ("TermDefinition/ValiantFriendshipPointStoryGroupType/" + type).Localize();
        }
    }
}
