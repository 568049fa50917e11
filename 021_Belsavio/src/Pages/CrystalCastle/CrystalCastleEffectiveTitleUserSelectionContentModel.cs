/*
 * Builds a bindable row for one user in a selection list. The constructor copies the display name,
 * formatted power, a thumbnail model, alliance rank, assignment image id and the assigned flag out
 * of a UserOutlineForWorldSearch, and keeps the source object in User. Each bindable property
 * keeps its value in one NotifyRecord struct field and raises change notification through
 * SetProperty with a cached event-args instance.
 */
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Views.User;
using Belsavio.Common.Profile;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleEffectiveTitleUserSelectionContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Holds the backing value of every notifying property. It must stay a field, not a
        /// property, because the setters pass ref _value.Member to SetProperty.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// Event-args objects are created once per type and reused for every notification. Each
        /// string must match its property name or bindings will not update.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs UserNameProperty = new System.ComponentModel.PropertyChangedEventArgs("UserName");
        private static readonly System.ComponentModel.PropertyChangedEventArgs PowerProperty = new System.ComponentModel.PropertyChangedEventArgs("Power");
        private static readonly System.ComponentModel.PropertyChangedEventArgs UserThumbnailProperty = new System.ComponentModel.PropertyChangedEventArgs("UserThumbnail");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AllianceMembershipRankProperty = new System.ComponentModel.PropertyChangedEventArgs("AllianceMembershipRank");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AssignmentImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("AssignmentImageId");
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsAssignedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsAssigned");

        public CrystalCastleEffectiveTitleUserSelectionContentModel(
            UserOutlineForWorldSearch user,
            bool isAssigned)
        {
            // user and user.Outline are dereferenced without checks, so both must be non-null.
            User = user;
            UserName = user.Outline.GetDisplayName();
            Power = user.Power.ToSeparateString();
            UserThumbnail = new UserThumbnailContentModel(user.Outline, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            // Without an alliance membership the rank stays null, which keeps it distinct from any
            // real rank value.
            if (user.Outline.AllianceMembership != null)
            {
                AllianceMembershipRank = user.Outline.AllianceMembership.Rank;
            }

            // Likewise, AssignmentImageId stays null when the outline has none.
            if (user.Outline.AssignmentImageId.HasValue)
            {
                AssignmentImageId = user.Outline.AssignmentImageId.Value;
            }

            IsAssigned = isAssigned;
        }

        public string UserName
        {
            get { return _value.UserName; }
            set { SetProperty(ref _value.UserName, value, UserNameProperty); }
        }

        public string Power
        {
            get { return _value.Power; }
            set { SetProperty(ref _value.Power, value, PowerProperty); }
        }

        /// <summary>
        /// ユーザーサムネイル
        /// </summary>
        public UserThumbnailContentModel UserThumbnail
        {
            get { return _value.UserThumbnail; }
            set { SetProperty(ref _value.UserThumbnail, value, UserThumbnailProperty); }
        }

        /// <summary>
        /// 同盟内でのランク
        /// </summary>
        public int? AllianceMembershipRank
        {
            get { return _value.AllianceMembershipRank; }
            set { SetProperty(ref _value.AllianceMembershipRank, value, AllianceMembershipRankProperty); }
        }

        /// <summary>
        /// 二つ名
        /// </summary>
        public int? AssignmentImageId
        {
            get { return _value.AssignmentImageId; }
            set { SetProperty(ref _value.AssignmentImageId, value, AssignmentImageIdProperty); }
        }

        /// <summary>
        /// 配属が割り当てられているか
        /// </summary>
        public bool IsAssigned
        {
            get { return _value.IsAssigned; }
            set { SetProperty(ref _value.IsAssigned, value, IsAssignedProperty); }
        }

        /// <summary>
        /// 対応するユーザー情報
        /// </summary>
        public UserOutlineForWorldSearch User { get; private set; }

        /// <summary>
        /// A mutable struct updated in place through ref. Copying _value elsewhere would detach the
        /// copy from later updates.
        /// </summary>
        private struct NotifyRecord
        {
            public string UserName;
            public string Power;
            public UserThumbnailContentModel UserThumbnail;
            public int? AllianceMembershipRank;
            public int? AssignmentImageId;
            public bool IsAssigned;
        }
    }
}
