/*
 * Backs the alliance creation form. LoadAsync asks the group model to create its CreationInfo and
 * then sets the initial language; the properties below read and write that CreationInfo in place,
 * so they rely on it having been created. Name, Tag, Description and RequiresApproval raise change
 * notifications only when the stored value really changes. CreateAllianceAsync takes no arguments:
 * the group model submits the CreationInfo these setters have edited.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio.ComponentModel;
using WelneLio.Common;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Alliance
{
    public class AllianceCreationPageModel : DisposeOnDetachingBindableBase
    {
        public AllianceCreationPageModel(AllianceGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        /// <summary>
        /// Only LanguageLabel is stored here; the other form fields live on CreationInfo.
        /// </summary>
        private struct NotifyRecord
        {
            public string LanguageLabel;
        }

        // ReSharper disable MemberCanBeMadePrivate.Local
        private static readonly PropertyChangedEventArgs LanguageLabelProperty = new PropertyChangedEventArgs("LanguageLabel");
        private static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");
        private static readonly PropertyChangedEventArgs TagProperty = new PropertyChangedEventArgs("Tag");
        private static readonly PropertyChangedEventArgs DescriptionProperty = new PropertyChangedEventArgs("Description");
        private static readonly PropertyChangedEventArgs RequiresApprovalProperty = new PropertyChangedEventArgs("RequiresApproval");
        // ReSharper restore MemberCanBeMadePrivate.Local

        private NotifyRecord _value;

        public string LanguageLabel
        {
            get { return _value.LanguageLabel; }
            set { SetProperty(ref _value.LanguageLabel, value, LanguageLabelProperty); }
        }

        AllianceGroupModel GroupModel { get; set; }

        /// <summary>
        /// Every read goes back to the group model, so this page always sees the group model's
        /// current CreationInfo object.
        /// </summary>
        AllianceCreationInfo CreationInfo
        {
            get
            {
                return GroupModel.CreationInfo;
            }
        }

        public Task LoadAsync()
        {
            // SetLanguageCode runs only after the creation info has been created successfully,
            // since it writes into that object.
            return GroupModel.CreateCreationInfoAsync().OnSuccess(() =>
            {
                // 初回設定
                SetLanguageCode(CreationInfo.LanguageCode);
            });
        }

        /// <summary>
        /// Name, Tag and Description share one pattern: an equal value returns early, so assigning
        /// the same text raises no notification.
        /// </summary>
        public string Name
        {
            get
            {
                return CreationInfo.AllianceName;
            }
            set
            {
                if (CreationInfo.AllianceName == value)
                {
                    return;
                }
                CreationInfo.AllianceName = value;
                this.OnPropertyChanged(NameProperty);
            }
        }

        public string Tag
        {
            get
            {
                return CreationInfo.AllianceTag;
            }
            set
            {
                if (CreationInfo.AllianceTag == value)
                {
                    return;
                }
                CreationInfo.AllianceTag = value;
                this.OnPropertyChanged(TagProperty);
            }
        }

        public string Description
        {
            get
            {
                return CreationInfo.Description;
            }
            set
            {
                if (CreationInfo.Description == value)
                {
                    return;
                }
                CreationInfo.Description = value;
                this.OnPropertyChanged(DescriptionProperty);
            }
        }

        /// <summary>
        /// The bool is nullable for binding, but null is stored as false.
        /// </summary>
        public bool? RequiresApproval
        {
            get
            {
                return CreationInfo.IsChecked;
            }
            set
            {
                // The early return needs a non-null value equal to the stored one; a null
                // assignment always writes false and raises the notification, even when false was
                // already stored.
                if (CreationInfo.IsChecked == (value ?? false) && value.HasValue)
                {
                    return;
                }
                CreationInfo.IsChecked = value ?? false;
                this.OnPropertyChanged(RequiresApprovalProperty);
            }
        }

        /// <summary>
        /// Read-only and raises no notification, so a binding reads it only when it evaluates the
        /// property.
        /// </summary>
        public int IconImageId
        {
            get
            {
                return CreationInfo.GetIconImageId();
            }
        }

        /// <summary>
        /// Changes to the code are signalled only through LanguageLabel, which SetLanguageCode
        /// updates.
        /// </summary>
        public string LanguageCode
        {
            get
            {
                return CreationInfo.LanguageCode;
            }
        }

        /// <summary>
        /// Sets the code first and then looks up its display label through the group model;
        /// LanguageLabel raises a notification only when the label text changes.
        /// </summary>
        public void SetLanguageCode(string languageCode)
        {
            CreationInfo.LanguageCode = languageCode;
            LanguageLabel = GroupModel.GetLanguageLabel(languageCode);
        }

        /// <summary>
        /// An empty string means the form is valid. Name is checked before Tag, so if both are
        /// blank only the name message is returned; whitespace-only text counts as blank.
        /// </summary>
        public string GetAllianceCreationValidationMessage()
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return ScriptLocalization.TermDefinition_AllianceCreationPageModel.EnterAllianceName;
            }
            if (string.IsNullOrWhiteSpace(Tag))
            {
                return ScriptLocalization.TermDefinition_AllianceCreationPageModel.EnterAllianceTag;
            }
            return string.Empty;
        }

        public Task CreateAllianceAsync()
        {
            return GroupModel.CreateAllianceAsync();
        }
    }
}
