using Belsavio.Models;
using Belsavio.Pages;

namespace Belsavio.Controls
{
    /// <summary>
    /// Holds the game model that tracks which dialogs the player chose to hide.
    /// </summary>
    public class CommonSuppressibleDialogManager
    {
        private readonly GameModel _game;

        public CommonSuppressibleDialogManager(GameModel game)
        {
            _game = game;
        }

        /// <summary>
        /// The options that record which dialogs are hidden.
        /// </summary>
        public OptionModel Option => _game.Option;
    }
}
