/*
 * Backs UserThumbnailContent. It keeps the user, a clickable flag, the profile menu mode, and an
 * icon model built from the user's image id. A nested comparer counts two models as equal when
 * they refer to the same user and share the icon image, clickability and mode.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Data;
using Belsavio.Common.Profile;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Views.Thumbnail;

namespace Belsavio.Views.User
{
	public class UserThumbnailContentModel : IUserThumbnailContentModel
	{
		public static readonly IEqualityComparer<UserThumbnailContentModel> EqualityComparer = new ThumbnailContentModelEqualityComparer();

		public IUser User { get; private set; }

		public UserIconThumbnailContentModel UserIcon { get; private set; }

		public bool Clickable { get; private set; }

		public ProfileDialogModel.MenuMode Mode { get; private set; }

		bool IUserThumbnailContentModel.IsUser => true;

		public UserThumbnailContentModel(
			IUser iuser,
			bool clickable,
			ProfileDialogModel.MenuMode mode = ProfileDialogModel.MenuMode.VisibleAllianceButton)
		{
			User = iuser;
			var user = iuser as DataModels.User;
			// Clickable needs the caller's flag. A DataModels.User must also have a Hero, while
			// other IUser types need only the flag. For example, a DataModels.User without a Hero
			// is never clickable.
			Clickable = clickable && (
				user == null || user.Hero != null);
			// The icon's color transition follows the computed Clickable and not the raw argument.
			UserIcon = new UserIconThumbnailContentModel(iuser.ImageId)
			{
				ColorTransition = Clickable ? ThumbnailContentModelBase.ColorTransitionType.Transition : ThumbnailContentModelBase.ColorTransitionType.None,
			};
			Mode = mode;
		}

		public class ThumbnailContentModelEqualityComparer :
			IEqualityComparer<UserThumbnailContentModel>
		{
			public bool Equals(
				UserThumbnailContentModel x,
				UserThumbnailContentModel y)
			{
				// 同一ユーザーでなければ不一致扱い
				if (x.User.GetRelationship(y.User) != UserRelationship.Self) return false;
				// Comparing the icons' image ids, and not the users' current ones, checks what
				// each model will actually display.
				if (x.UserIcon.ImageId != y.UserIcon.ImageId) return false;
				if (x.Clickable != y.Clickable) return false;
				if (x.Mode != y.Mode) return false;
				return true;
			}
			public int GetHashCode(UserThumbnailContentModel obj) => obj.GetHashCode();
		}
	}
}
