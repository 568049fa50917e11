using System;

namespace Belsavio.DataModels
{
	public static class ReleasableExtensions
	{
		/// <summary>
		/// Released when unlocked, when it has no release date, or once the server clock reaches the date.
		/// </summary>
		public static bool IsReleased(this IReleasable releasable, SyncTime time, Func<int, bool> isUnlocked)
			=> isUnlocked(releasable.Id) || !(releasable.ReleaseDate > time.CurrentServerTime);

		/// <summary>
		/// A skin: unlocked by the template's unlock record.
		/// </summary>
		public static bool IsReleased(this IReleasable releasable, SyncTime time, Func<int, bool> isUnlocked, ValiantTemplateUnlockInfo unlockInfo)
			=> releasable.IsReleased(time, id => unlockInfo.IsUnlockedSkin(id));
	}
}
