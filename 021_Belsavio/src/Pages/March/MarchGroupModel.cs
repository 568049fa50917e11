using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Boost;
using Belsavio.Pages.Field;

namespace Belsavio.Pages.March
{
    /// <summary>
    /// Group model of the march pages: a march of one type to one map cell.
    /// </summary>
    public class MarchGroupModel
    {
        private readonly GameModel _game;
        private readonly FieldDetail _destination;
        private readonly MarchType _type;

        public MarchGroupModel(GameModel game, FieldDetail destination, MarchType type)
        {
            _game = game;
            _destination = destination;
            _type = type;
        }

        public MarchPageModel GetMarch()
        {
            return new MarchPageModel(_game, _destination, _type);
        }

        /// <summary>
        /// The map, tracking the march that was started.
        /// </summary>
        public FieldGroupModel CreateFieldGroupModel(JobMarch jobMarch)
        {
            var origin = _game.Repository.CityPosition.Item.AsVector();
            return new FieldGroupModel(_game, FieldGroupSetting.TrackJob(origin, jobMarch.Id));
        }

        public BoostGroupModel CreateBoostGroupModel()
        {
            return new BoostGroupModel(_game);
        }
    }
}
