/*
 * Holds the data for the boss trace dialog: the constructor takes the first attacker and boss id
 * from the trace detail, and InitializeAsync fetches that boss's alliance attack rankings in the
 * first attacker's present world. Both values are raised through SetProperty, which the dialog
 * view listens to.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Ranking;

namespace Belsavio.Pages.Field
{
    public class FieldDriftingFieldBossTraceDialogModel
        : BindableBase
        ,IAsyncInitializable
    {
        /// <summary>
        /// Groups the backing fields so SetProperty can take a ref to each one.
        /// </summary>
        struct NotifyRecord
        {
            public UserOutline FirstAttacker;
            public RankingContentModel[] RankingContentModels;
        }

        NotifyRecord _value;

        readonly FieldModel _fieldModel;
        int _bossId;

        public FieldDriftingFieldBossTraceDialogModel(FieldModel fieldModel, FieldDetailDriftingFieldBossTrace detail)
        {
            _fieldModel = fieldModel;
            _bossId = detail.FieldBoss.Id;

            FirstAttacker = detail.FirstAttacker;
        }

        /// <summary>
        /// Built once and reused on every change notification for this property.
        /// </summary>
        static readonly System.ComponentModel.PropertyChangedEventArgs FirstAttackerProperty = new System.ComponentModel.PropertyChangedEventArgs("FirstAttacker");
        public UserOutline FirstAttacker
        {
            get => _value.FirstAttacker;
            set => SetProperty(ref _value.FirstAttacker, value, FirstAttackerProperty);
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs RankingContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("RankingContentModels");
        public RankingContentModel[] RankingContentModels
        {
            get => _value.RankingContentModels;
            set => SetProperty(ref _value.RankingContentModels, value, RankingContentModelsProperty);
        }

        /// <summary>
        /// Reads FirstAttacker when called, so assigning a different first attacker before
        /// initialising changes which world is queried.
        /// </summary>
        public Task InitializeAsync(CancellationToken ct)
        {
            return _fieldModel
                .GetFieldBossAttackRankingsAsync(FirstAttacker.PresentWorldId, _bossId, RankingTarget.Alliance)
                .OnSuccess(x =>
                {
                    // Each ranking is cast to IRanking and wrapped with its IsSelf flag, and the
                    // new array replaces RankingContentModels, raising its change notification.
                    RankingContentModels = x.Rankings.Cast<IRanking>().Select(r => new RankingContentModel(r, r.IsSelf)).ToArray();
                });
        }
    }
}
