/*
 * Loads the alliance's field boss help requests and exposes them as a bindable array of content
 * models, each built from one request plus the model's CityPosition. A HeroMarchInfoModel is
 * created once at construction from the hero repository and the player, and it is not refreshed by
 * LoadAsync.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Hero;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Alliance
{
    public class AllianceFieldBossHelpRequestViewModel : DisposeOnDetachingBindableBase
    {
        public AllianceFieldBossHelpRequestViewModel(AllianceModel model)
        {
            _model = model;

            HeroMarchInfoModel =
                new HeroMarchInfoModel(
                    _model.ValiantRepository.Hero,
                    _model.GetPlayer());
        }

        /// <summary>
        /// Groups backing fields so SetProperty can take a ref to a field of _value.
        /// </summary>
        private struct NotifyRecord
        {
            public AllianceFieldBossHelpRequestContentModel[] Contents;
        }

        /// <summary>
        /// Cached once so each change notification reuses the same event args.
        /// </summary>
        private static readonly PropertyChangedEventArgs ContentsProperty =
            new PropertyChangedEventArgs(nameof(Contents));

        private NotifyRecord _value;

        private readonly AllianceModel _model;

        public AllianceFieldBossHelpRequestContentModel[] Contents
        {
            get { return _value.Contents; }
            set { SetProperty(ref _value.Contents, value, ContentsProperty); }
        }

        public HeroMarchInfoModel HeroMarchInfoModel { get; private set; }

        public Task LoadAsync()
        {
            // Contents is assigned only in the success continuation, so before the first
            // successful load it stays null.
            return _model.GetFieldBossHelpRequestsAsync()
                .OnSuccess(r =>
                {
                    Contents = r.Select(x =>
                        new AllianceFieldBossHelpRequestContentModel(x, _model.CityPosition)).ToArray();
                });
        }
    }
}
