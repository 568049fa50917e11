using System.Threading.Tasks;
using Belsavio.DataModels;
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

        /// <summary>
        /// Opens the menu of a chat message; completes with whether the menu asks to close the chat.
        /// </summary>
        public Task<bool> ShowAsync(ChatContent content)
        {
            var model = _main.DialogModelFactory.CreateChatMessageMenu(_game.Chat, _game.Field, content, _game.Masters.IsTranslatorEnabled);
            return GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
        }
    }
}
