/*
 * A result dialog showing an event's league title, the player's own ranking row and the full
 * ranking list. It closes when the close button is pressed. Model values reach the UI on data
 * context change, on property notification, and once at start if a model is already set. The
 * own-rank content control and each list item receive EventRankingContentModel instances, which
 * the row view renders. The fixed header labels and the close button are set up after those
 * subscriptions in StartInternal.
 */
using System;
using System.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;

namespace Belsavio.Pages.Event
{
    [WelneLio.DataContextType(typeof(EventRankingDialogModel))]
    public class EventRankingDialog : ResultDialogBase<EventResult>, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.Dialog.IProfileNavigatorUser
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _myRankHeaderText;
        [SerializeField]
        private Belsavio.ContentControl _myRankContent;
        [SerializeField]
        private Text _myRankContentText;
        [SerializeField]
        private Text _rankingHeaderText;
        [SerializeField]
        private Belsavio.ListView _rankingListView;
        [SerializeField]
        private Text _rankingListText;
        [SerializeField]
        private CommonButton _closeButton;

        System.Type WelneLio.IDataContextType.DataContextType => typeof(EventRankingDialogModel);


        public EventRankingDialogModel ViewModel => (EventRankingDialogModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                SetLeague(this.ViewModel?.League);
                SetMyRank(this.ViewModel?.MyRank);
                SetRankings(this.ViewModel?.Rankings);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(EventRankingDialogModel.League):
                        SetLeague(this.ViewModel?.League);
                        break;
                    case nameof(EventRankingDialogModel.MyRank):
                        SetMyRank(this.ViewModel?.MyRank);
                        break;
                    case nameof(EventRankingDialogModel.Rankings):
                        SetRankings(this.ViewModel?.Rankings);
                        break;
                    default:
                        break;
                }
            });

            // A data context assigned before Start raises no change event here, so the current
            // model is applied directly.
            if (ViewModel != null)
            {
                SetLeague(this.ViewModel?.League);
                SetMyRank(this.ViewModel?.MyRank);
                SetRankings(this.ViewModel?.Rankings);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // Fixed Japanese labels for the "My Rank" and "Ranking" section headers.
            _myRankHeaderText.text = "マイランク";
            _rankingHeaderText.text = "ランキング";

            // The close button plays the cancel sound and closes the dialog on click.
            this._closeButton.Sound = SoundEffectNames.Cancel;
            this._closeButton.Click.Subscribe(_ => Close());
        }

        void SetLeague(string value)
        {
            this._titleText.text = value;
        }

        void SetMyRank(EventRankingContentModel value)
        {
            // A null MyRank means the player is outside the ranking. In that case the placeholder
            // text is shown, and null is also handed to the content control as its data context.
            this._myRankContentText.text = value != null ? string.Empty : "ランク外です";

            this._myRankContent.DataContext = value;
        }

        void SetRankings(EventRankingContentModel[] value)
        {
            // EmptyIfNull makes a null array count as empty, so both null and an empty array show
            // the "tallying" placeholder. The list view still receives the array exactly as given,
            // including null.
            this._rankingListText.text = value.EmptyIfNull().Any() ? string.Empty : "集計中です";

            this._rankingListView.ItemsSource = value;
        }
    }
}
