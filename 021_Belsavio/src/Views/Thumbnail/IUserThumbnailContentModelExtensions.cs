/*
 * Compares two thumbnail models for display: two nulls match and a single null does not. Two
 * non-user models always match, and two user models match when both user id and image id agree.
 */
using GeneratedCommon;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio.Views.Thumbnail
{
	public static class IUserThumbnailContentModelExtensions
	{
		public static bool IsThumbnailEquals(this IUserThumbnailContentModel self, IUserThumbnailContentModel other)
		{
			if (self == null && other == null) return true;
			if (self == null && other != null) return false;
			if (self != null && other == null) return false;

			if (self.IsUser != other.IsUser) return false;
			// どっちもユーザーじゃないなら一致してる
			if (!self.IsUser && !other.IsUser) return true;

			return self.User.Id == other.User.Id && self.User.ImageId == other.User.ImageId;
		}
	}
}
