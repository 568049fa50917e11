/*
 * Collects in one place the string keys that name storage folders and files. Keys lists the subset
 * of names that are gathered as a set.
 */
namespace Belsavio.Models
{
    public class StorageFolderNames
    {
        public const string AnnouncementFolderKey = "Announcement";
        public const string AnnouncementFileKey = "ReadAnnouncement";
        /// <summary>
        /// The Old constants are separate names from their current counterparts, and neither
        /// appears in Keys.
        /// </summary>
        public const string AnnouncementOldFileKey = "announcement";

        public const string RotationBannerFileKey = "ReadRotationBanner";
        public const string RotationBannerOldFileKey = "rotationBanner";

        public const string AssetBundleKey = "AssetBundle";

        public const string ChatKey = "Chat";

        public const string CollaborationKey = "Collaboration";

        /// <summary>
        /// These two keys contain a slash, which places both under a shared Development prefix.
        /// </summary>
        public const string DebugInfoKey = "Development/DebugInfo";
        public const string ForceLoginKey = "Development/ForceLogin";

        public const string InitializeHeroKey = "InitializeHero";

        public const string InvitationKey = "Invitation";

        public const string LoginKey = "Login";

        /// <summary>
        /// ObsoluteMastersKey and MastersKey name different locations, and only MastersKey is
        /// included in Keys.
        /// </summary>
        public const string ObsoluteMastersKey = "Masters";
        public const string MastersKey = "BinaryMasters";

        public const string MetapsKey = "Metaps";

        public const string OptionKey = "Option";

        public const string PaymentKey = "Payment";

        public const string TroopsSuiteKey = "TroopsSuite";

        /// <summary>
        /// The array reference is readonly, but its elements can still be reassigned. The array
        /// leaves out the announcement and banner file keys, ObsoluteMastersKey and TroopsSuiteKey.
        /// </summary>
        public static readonly string[] Keys = { AnnouncementFolderKey, AssetBundleKey, ChatKey, CollaborationKey, DebugInfoKey, ForceLoginKey, InitializeHeroKey, InvitationKey, LoginKey, MastersKey, MetapsKey, OptionKey, PaymentKey };
    }
}
