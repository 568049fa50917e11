using WelneLio;
using System.Collections;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using Belsavio.Pages.Watchtower;
using GeneratedCommon.Tasks;

namespace Belsavio.Common
{
    /// <summary>
    /// Shows the watchtower dialog: the enemy marches on their way, one of which can be tracked.
    /// </summary>
    public class WatchtowerDialogManager
    {
        private readonly MainScene _main;
        private readonly GameModel _model;

        public WatchtowerDialogManager(MainScene main, GameModel model)
        {
            _main = main;
            _model = model;
        }

        // Lists the enemy marches on their way and gives the position of the one picked to track.
        public Task<TrakingInfo> ShowAsync()
        {
            return TaskHelper.StartCoroutine<TrakingInfo>(setResult => ShowInternalIterator(setResult));
        }

        private IEnumerator ShowInternalIterator(System.Action<TrakingInfo> setResult)
        {
            var model = _main.DialogModelFactory.CreateWatchtower(_model.Jobs, _model.Repository.BuildingRepository);
            var show = GetDialogGroup().ShowModalResultDialogAsync<TrakingInfo>(model);
            // Faults are not rethrown here; closing without a pick or a cancel gives null.
            yield return show;

            setResult(show.Status == TaskStatus.RanToCompletion ? show.Result : null);
        }

        private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
        {
            return _main.GetCurrentPageDialogGroup();
        }
    }
}
