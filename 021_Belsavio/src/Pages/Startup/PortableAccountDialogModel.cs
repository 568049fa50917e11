/*
 * Holds the mode for PortableAccountDialog together with the game's login histories, each wrapped
 * once at construction in a PortableAccountHistoryContentModel for the dialog's history list.
 */
using Belsavio.Models;
using WelneLio;
using System.Linq;

namespace Belsavio.Pages.Startup
{
    public class PortableAccountDialogModel
    {
        public PortableAccountDialogModel(GameModel game, PortableAccountDialogType type)
        {
            this.DialogType = type;
            // Built once here, so histories added to the game later are not reflected in this
            // model.
            this.ClientLoginHistories = game.LoginHistory.Histories.Select(x => new PortableAccountHistoryContentModel(x)).ToArray();
        }

        public PortableAccountDialogType DialogType;

        public PortableAccountHistoryContentModel[] ClientLoginHistories { get; private set; }

        public enum PortableAccountDialogType
        {
            Login,
            Register,
            Id,
            Password
        }
    }
}
