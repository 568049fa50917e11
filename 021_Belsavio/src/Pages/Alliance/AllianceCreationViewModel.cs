/*
 * Exposes the alliance-creation form values to the UI. Each property reads and writes straight
 * through to the CreationInfo object, which is taken from the group model once at construction. It
 * also checks that a name and tag were entered, and passes the actual creation call to the group
 * model.
 */
using System.Threading.Tasks;
using WelneLio.Common;
using WelneLio.ComponentModel;
using Belsavio.Terms;

namespace Belsavio.Pages.Alliance
{
    public class AllianceCreationViewModel : DisposeOnDetachingBindableBase
    {
        AllianceCreationInfo _creationInfo;
        AllianceGroupModel _groupModel;

        public AllianceCreationViewModel(AllianceGroupModel groupModel)
        {
            _groupModel = groupModel;
            _creationInfo = _groupModel.CreationInfo;
        }

        public string Name
        {
            get { return _creationInfo.AllianceName; }
            set { _creationInfo.AllianceName = value; }
        }

        public string Tag
        {
            get { return _creationInfo.AllianceTag; }
            set { _creationInfo.AllianceTag = value; }
        }

        public string Description
        {
            get { return _creationInfo.Description; }
            set { _creationInfo.Description = value; }
        }

        public int IconImageId
        {
            get { return _creationInfo.GetIconImageId(); }
        }

        public int? LanguageMasterId
        {
            get { return _creationInfo.LanguageMasterId; }
            set { _creationInfo.LanguageMasterId = value; }
        }

        public bool? RequiresApproval
        {
            get { return _creationInfo.IsChecked; }
            // A null from the UI is stored as false, so setting null and then reading back gives
            // false rather than null.
            set { _creationInfo.IsChecked = value == true ? true : false; }
        }

        public string GetAllianceCreationValidationMessage()
        {
            // Name is checked before Tag, so only the first missing field's prompt is returned.
            // Whitespace-only input counts as missing.
            if (string.IsNullOrWhiteSpace(Name))
            {
                return TermDefinition.Instance.PromptToInputAllianceName;
            }

            if (string.IsNullOrWhiteSpace(Tag))
            {
                return TermDefinition.Instance.PromptToInputAllianceAbbreviatedName;
            }

            // An empty string means both required fields are filled in.
            return string.Empty;
        }

        public Task CreateAllianceAsync()
        {
            return _groupModel.CreateAllianceAsync();
        }
    }
}
