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
    }
}
