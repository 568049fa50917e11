/*
 * Builds the display data for one user row from an IUser. This covers a thumbnail model with the
 * alliance-button profile menu, the display name, and the rank and assignment image ids. Rank
 * stays 0 without alliance membership, and AssignmentImageId stays 0 when the user's id is null.
 */
using Belsavio.DataModels;
using Belsavio.Views.User;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailUserContentModel : IIndexedContentModel, IReportDetailContentModel
    {
        public ReportDetailUserContentModel(IUser user)
        {
            UserThumbnail = new UserThumbnailContentModel(user, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
            Name = user.GetDisplayName();
            if (user.AllianceMembership != null)
            {
                Rank = user.AllianceMembership.Rank;
            }
            var assignmentId = user.AssignmentImageId;
            if (assignmentId != null)
            {
                AssignmentImageId = assignmentId.Value;
            }
        }
        
        public UserThumbnailContentModel UserThumbnail { get; private set; }

        public string Name { get; private set; }

        public int Rank { get; private set; }

        public int AssignmentImageId { get; private set; }

        /// <summary>
        /// Index is the only publicly settable member. It is assigned after construction and drives
        /// row striping in the view.
        /// </summary>
        public int Index { get; set; }
    }
}
