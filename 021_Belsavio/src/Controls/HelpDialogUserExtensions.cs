/*
 * Gives any IHelpDialogUser the HelpDialogManager stored in its data bag.
 */
using Belsavio.Common;
using WelneLio.UI.Controls;

namespace Belsavio.Controls {

    public static class HelpDialogUserExtensions {
        /// <summary>
        /// Managerの<see cref="HelpDialogManager"/>を取得します。
        /// </summary>
        /// <param name="user">IHelpDialogUser対象。</param>
        /// <returns>HelpDialogManager。</returns>
        public static HelpDialogManager GetHelpDialogManager(this IHelpDialogUser user) {
            // The manager is fetched on every call; nothing is kept in this class.
            return user.GetDataBagValue<HelpDialogManager>();
        }
    }
}
