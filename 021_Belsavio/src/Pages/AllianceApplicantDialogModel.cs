using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// The dialog of the players applying to join the alliance of the group.
    /// </summary>
    public class AllianceApplicantDialogModel : DisposeOnDetachingBindableBase
    {
        public AllianceApplicantDialogModel(UserForAlliance[] applicants, AllianceGroupModel groupModel)
        {
            Applicants = applicants;
            GroupModel = groupModel;
        }

        public UserForAlliance[] Applicants { get; private set; }
        public AllianceGroupModel GroupModel { get; private set; }

        /// <summary>
        /// The dialog of the alliance's applicants, with the number of members the alliance can still take.
        /// </summary>
        public AllianceApplicantDialogModel(int restCount, AllianceGroupModel groupModel)
        {
            RestCount = restCount;
            GroupModel = groupModel;
        }

        public int RestCount { get; private set; }
    }
}
