/*
 * Group-level model for the prison screen. It holds the game model and gives the page models it
 * creates access to the city's prison and to cancelling capture jobs. Each GetPrison call builds a
 * new PrisonPageModel and passes this instance in.
 */
using WelneLio;
using WelneLio.Inventories;
using System.Reactive;
using System.Xml.Serialization;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using UniRx;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using System.Threading.Tasks;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Prison
{
    public class PrisonGroupModel
    {
        private readonly GameModel _game;

        #region Constructor

        public PrisonGroupModel(GameModel game)
        {
            _game = game;

            // The prison is read once when the group model is built, while JobModel reads
            // _game.Jobs each time it is used.
            PrisonModel = game.City.Prison;
        }

        #endregion

        #region Initialize/Uninitialize

        public PrisonPageModel GetPrison()
        {
            return new PrisonPageModel(this);
        }

        #endregion

        #region Properties

        private JobModel JobModel
            => _game.Jobs;

        internal PrisonModel PrisonModel { get; private set; }

        #endregion

        #region Methods

        internal Task CancelCapturingJobAsync(int jobId)
        {
            // Cancels the job as a Capturing-type job and returns the job model's task without
            // awaiting it.
            return JobModel.CancelJobAsync(jobId, JobType.Capturing);
        }

        #endregion
    }
}
