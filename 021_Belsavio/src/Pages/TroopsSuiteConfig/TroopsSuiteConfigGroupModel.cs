/*
 * Gives the troop suite configuration page access to the game's masters, repositories and models
 * through one object, and creates its page model with the starting selection index.
 */
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.TroopsSuiteConfig
{
    /// <summary>
    /// グループモデル
    /// </summary>
    public class TroopsSuiteConfigGroupModel
    {
        private readonly GameModel _game;
        /// <summary>
        /// Index passed to every page model that GetTroopsSuiteConfig creates; defaults to 0.
        /// </summary>
        private readonly int _initialSelectIndex;

        /// <summary>
        /// グループモデルを初期化します。
        /// </summary>
        public TroopsSuiteConfigGroupModel(GameModel game, int initialSelectIndex = 0)
        {
            _game = game;
            _initialSelectIndex = initialSelectIndex;
        }

        /// <summary>
        /// These properties read through _game on every access, so they follow whatever the game
        /// currently holds.
        /// </summary>
        public SmallMasterTroopsSuiteSettings SmallMasterTroopsSuiteSettings { get { return _game.Masters.SmallMasterTroopsSuiteSettings; } }

        public OffenseSoldierRepository OffenseSoldierRepository { get { return _game.Repository.OffenseSoldierRepository; } }
        public ValiantRepository ValiantRepository { get { return _game.Repository.ValiantRepository; } }

        public TroopsSuiteModel TroopsSuiteModel { get { return _game.TroopsSuiteModel; } }
        public CityModel CityModel { get { return _game.City; } }
        public CityAbility CityAbility { get { return _game.Repository.CityAbility; } }

        /// <summary>
        /// 見た目＆部隊編成ページを取得します。
        /// </summary>
        public TroopsSuiteConfigPageModel GetTroopsSuiteConfig()
        {
            // Builds a fresh page model on each call.
            return new TroopsSuiteConfigPageModel(this, _initialSelectIndex);
        }
    }
}
