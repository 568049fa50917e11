/*
 * Gives the watchtower page the game's job model and building repository. It also builds the field
 * group model that tracks a chosen job at a position, used when navigating to the field.
 */
using Belsavio.Models;
using Belsavio.DataModels;
using Belsavio.Pages.Field;

namespace Belsavio.Pages.Watchtower
{
    public class WatchtowerGroupModel
    {
        private GameModel _game;

        public WatchtowerGroupModel(GameModel game)
        {
            _game = game;
        }

        public JobModel JobModel => _game.Jobs;

        public BuildingRepository Repository => _game.Repository.BuildingRepository;

        public FieldGroupModel CreateFieldGroupModel(PositionVector position, int jobId)
        {
            return new FieldGroupModel(_game, FieldGroupSetting.TrackJob(position, jobId));
        }
    }
}
