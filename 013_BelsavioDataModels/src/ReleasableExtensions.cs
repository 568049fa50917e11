using System;

namespace Belsavio.DataModels
{
    public static class ReleasableExtensions
    {
        /// <summary>
        /// Released once its date has come (or it has none), or before that when the user has unlocked it.
        /// </summary>
        public static bool IsReleased(this IReleasable x, SyncTime time, Func<int, bool> isUnlocked) =>
            x.ReleaseDate == null || x.ReleaseDate <= time.CurrentServerTime || isUnlocked(x.Id);

        /// <summary>
        /// A skin counts as unlocked when its template's unlock info holds it.
        /// </summary>
        public static bool IsReleased(this ValiantSkinTemplate x, SyncTime time, Func<int, bool> isUnlocked, ValiantTemplateUnlockInfo unlockInfo) =>
            x.IsReleased(time, unlockInfo.IsUnlockedSkin);
    }
}
