using Belsavio.Models;
using Belsavio.Pages;

namespace Belsavio.Controls
{
    public class ChatMessageMenuDialogManager
    {
        private readonly MainScene _main;
        private readonly GameModel _game;

        public ChatMessageMenuDialogManager(MainScene mainScene, GameModel game)
        {
            _main = mainScene;
            _game = game;
        }

        /// <summary>
        /// Dialogs open in the group of the page that is current at the time of the call, not the
        /// page that existed when this was built.
        /// </summary>
        private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
        {
            return _main.GetCurrentPageDialogGroup();
        }
    }
}
