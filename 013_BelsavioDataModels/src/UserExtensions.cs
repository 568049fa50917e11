/*
 * Adds relationship and conversion helpers over IUser. GetRelationship classifies a target against
 * the player in a fixed order: null is None, any NPC is Other before ids are compared, the same id
 * is Self, and a shared alliance id is Allied. ToOutline copies a User's display and world fields
 * into a UserOutline.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public static class UserExtensions
	{
		public static UserRelationship GetRelationship(this IUser player, IUser user)
		{
			if (user == null)
				return UserRelationship.None;
			if (user.IsNpc)
				return UserRelationship.Other;
			if (user.Id == player.Id)
				return UserRelationship.Self;

			if (IsAllied(user, player))
				return UserRelationship.Allied;

			return UserRelationship.Other;
		}

		static bool IsAllied (IUser u1, IUser u2)
		{
			// Both HasAlliance checks must pass before AllianceSummary is read, because users
			// without an alliance return null there.
			return u1.HasAlliance && u2.HasAlliance && u1.AllianceSummary.Id == u2.AllianceSummary.Id;
		}

		public static UserOutline ToOutline (this User user)
		{
			return new UserOutline() {
				HomeWorldId = user.HomeWorldId,
				VisitingWorldId = user.VisitingWorldId,
				Id = user.Id,
				ImageId = user.ImageId,
				Name = user.Name,
				AllianceSummary = user.AllianceSummary,
				AllianceMembership = user.AllianceMembership,
				EffectiveTitleMasterId = user.EffectiveTitleMasterId,
			};
		}
	}
}
