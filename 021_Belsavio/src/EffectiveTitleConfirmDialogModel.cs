/*
 * Holds what a confirmation view shows before a title is granted: the title's name and description
 * from the master, and the user's display name, power text, thumbnail, alliance rank and
 * assignment image from the search outline. Every value is copied once in the constructor into a
 * bindable property. Each property stores its value in a private struct and raises change
 * notification through SetProperty with a cached event-args instance.
 */
using GeneratedCommon.Data;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Views.User;

namespace Belsavio
{
    public class EffectiveTitleConfirmDialogModel : BindableBase
    {
        /// <summary>
        /// All bindable values live in this one struct field; setters pass a ref to its members, so
        /// SetProperty writes into the field itself rather than into a copy of the struct.
        /// </summary>
        private NotifyRecord _value;

        public EffectiveTitleConfirmDialogModel(
            EffectiveTitleMaster master,
            Belsavio.DataModels.UserOutlineForWorldSearch user)
        {
            TitleName = master.Name;
            TitleDescription = master.Description;
            UserName = user.Outline.GetDisplayName();
            Power = user.Power.ToSeparateString();
            // The thumbnail model is built from the same outline, with the menu mode that shows
            // the alliance button.
            UserThumbnail = new Belsavio.Views.User.UserThumbnailContentModel(user.Outline, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
            // The rank stays null when the user belongs to no alliance, so a missing membership is
            // never read.
            if (user.Outline.AllianceMembership != null)
            {
                AllianceMembershipRank = user.Outline.AllianceMembership.Rank;
            }
            // Likewise, the image id stays null when the outline carries none.
            if (user.Outline.AssignmentImageId.HasValue)
            {
                AssignmentImageId = user.Outline.AssignmentImageId.Value;
            }
        }

        /// <summary>
        /// Plain storage for the property values, written only through the setters below.
        /// </summary>
        private struct NotifyRecord
        {
            public string TitleName;
            public string TitleDescription;
            public string UserName;
            public string Power;
            public UserThumbnailContentModel UserThumbnail;
            public int? AllianceMembershipRank;
            public int? AssignmentImageId;
        }

        #region property

        /// <summary>
        /// Each property has its own static event-args object, so raising a notification reuses one
        /// instance and allocates nothing.
        /// </summary>
        public string TitleName { get { return _value.TitleName; } set { SetProperty(ref _value.TitleName, value, TitleNameProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs TitleNameProperty = new System.ComponentModel.PropertyChangedEventArgs("TitleName");

        public string TitleDescription { get { return _value.TitleDescription; } set { SetProperty(ref _value.TitleDescription, value, TitleDescriptionProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs TitleDescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("TitleDescription");

        public string UserName { get { return _value.UserName; } set { SetProperty(ref _value.UserName, value, UserNameProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs UserNameProperty = new System.ComponentModel.PropertyChangedEventArgs("UserName");

        public string Power { get { return _value.Power; } set { SetProperty(ref _value.Power, value, PowerProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs PowerProperty = new System.ComponentModel.PropertyChangedEventArgs("Power");

        public UserThumbnailContentModel UserThumbnail { get { return _value.UserThumbnail; } set { SetProperty(ref _value.UserThumbnail, value, UserThumbnailProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs UserThumbnailProperty = new System.ComponentModel.PropertyChangedEventArgs("UserThumbnail");

        public int? AllianceMembershipRank { get { return _value.AllianceMembershipRank; } set { SetProperty(ref _value.AllianceMembershipRank, value, AllianceMembershipRankProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs AllianceMembershipRankProperty = new System.ComponentModel.PropertyChangedEventArgs("AllianceMembershipRank");

        public int? AssignmentImageId { get { return _value.AssignmentImageId; } set { SetProperty(ref _value.AssignmentImageId, value, AssignmentImageIdProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs AssignmentImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("AssignmentImageId");

        #endregion
    }
}
