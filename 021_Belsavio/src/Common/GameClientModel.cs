using Belsavio.Pages;

namespace Belsavio.Common
{
    /// <summary>
    /// The game of the running client.
    /// </summary>
    public static class GameClientModel
    {
        /// <summary>
        /// The player's own user, as the game holds it now.
        /// </summary>
        public static DataModels.User PlayerInfoViewModel
        {
            get { return MainScene.Current.DialogModelFactory.Game.Repository.User.Item; }
        }
    }
}
