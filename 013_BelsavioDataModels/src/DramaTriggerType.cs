/*
 * Trigger moments numbered from Instantly 1 to ValiantFriendshipPointStoryShowing 7.
 */
namespace Belsavio.DataModels {
	public enum DramaTriggerType {
		Instantly = 1,
		InScene,
		DialogOpened,
		JobStarted,
		JobFinished,
		OnTapHelp,
		ValiantFriendshipPointStoryShowing
	}
}
