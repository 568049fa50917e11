/*
 * Gives the troop-skin page access to the game's troops model and master data. It creates a new
 * page model each time GetTroopsSkinSelection is called.
 */
using Belsavio.Models;

namespace Belsavio.Pages.TroopsSkinSelection
{
    public class TroopsSkinSelectionGroupModel
    {
        GameModel _game;

        public TroopsSkinSelectionGroupModel(GameModel game)
        {
            _game = game;
        }

        internal TroopsModel TroopsModel
        {
            get
            {
                return _game.Troops;
            }
        }

        public DataModels.MasterRepository Masters
        {
            get
            {
                return _game.Masters;
            }
        }

        /// <summary>
        /// Each call returns a new instance bound to this group model, so page state is not carried
        /// from one run to the next.
        /// </summary>
        public TroopsSkinSelectionPageModel GetTroopsSkinSelection()
        {
            return new TroopsSkinSelectionPageModel(this);
        }
    }
}
