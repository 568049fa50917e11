/*
 * Document item kinds with explicit values 1 through 14, so reordering members does not change the
 * numbers they carry.
 */
namespace Belsavio.DataModels {
	public enum DocumentItemType {
		Text = 1,
		Banner = 2,
		PageButton = 3,
		Header = 4,
		HelpButton = 5,
		OpenUrlButton = 6,
		OpenCollaborationUrlButton = 7,
		OpenUrlAndIncrementCollaborationCounterButton = 8,
		CollaborationCounter = 9,
		OpenInvitationUrlButton = 10,
		ShowValiantSkuGroups = 11,
		ShowRecommendSkuGroupDialog = 12,
		ShowRankingEventDetailButton = 13,
		CollaborationCodeInput = 14
	}
}
