using System.Collections.Generic;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The hero list, opened to change the hero or to choose a story.
    /// </summary>
    public interface IValiantSelectionPageModel
    {
        string Title { get; }

        ValiantSelectionMode SelectionMode { get; }

        Task LoadAsync();

        IEnumerable<ValiantSelectionContentModel> ContentModels { get; }

        /// <summary>
        /// The page's name; the drama scenes of its tabs are named after it.
        /// </summary>
        string PageName { get; }

        /// <summary>
        /// The saved scroll position, null when the list starts at the top.
        /// </summary>
        float? ViewPosition { get; set; }

        ValiantFriendshipPointStoryGroupType SelectedGroupType { get; set; }

        IEnumerable<ValiantTemplateMaster> ValiantTemplateMasters { get; }

        IEnumerable<VisibleValiantTemplateMaster> VisibleMasters { get; }

        /// <summary>
        /// Unread stories by group, one entry for each group.
        /// </summary>
        IDictionary<ValiantFriendshipPointStoryGroupType, int> GroupUnreadCounts { get; }

        /// <summary>
        /// Rebuilds the list for the selected group.
        /// </summary>
        void Invalidate();

        ValiantFriendshipPointStoryGroupType GroupType { get; }

        int Id { get; }
    }
}
