using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// Shows the title, the player's own rank or an outside-ranking note, and the ranked entries or
    /// a processing note while the list is empty.
    /// </summary>
    [DataContextType(typeof(RankingDialogModel))]
    public class RankingDialog
        : DialogBase
        , IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _myRankHeaderText;
        [SerializeField]
        private ContentControl _myRankContent;
        [SerializeField]
        private Text _myRankContentText;
        [SerializeField]
        private Text _rankingHeaderText;
        [SerializeField]
        private ListView _rankingListView;
        [SerializeField]
        private Text _rankingListText;
        [SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(RankingDialogModel); }
        }

        public RankingDialogModel ViewModel
        {
            get { return (RankingDialogModel)DataContext; }
        }

        #region General callback

        // 汎用的な処理はここ

        private void OnStart()
        {
            // Reapplies every field when a new model is assigned. A null model returns early and
            // leaves the texts of the previous model on screen.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetTitle(ViewModel?.Title);
                    SetMyRank(ViewModel?.MyRank);
                    SetRankings(ViewModel?.Rankings);
                });

            // These strings must match the RankingDialogModel property names exactly. After a
            // rename, that field stops refreshing without any error.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Title":
                            SetTitle(ViewModel?.Title);
                            break;
                        case "MyRank":
                            SetMyRank(ViewModel?.MyRank);
                            break;
                        case "Rankings":
                            SetRankings(ViewModel?.Rankings);
                            break;
                        default:
                            break;
                    }
                });

            // Covers a model assigned before the subscriptions above existed, which would
            // otherwise never be shown.
            if (ViewModel != null)
            {
                SetTitle(ViewModel?.Title);
                SetMyRank(ViewModel?.MyRank);
                SetRankings(ViewModel?.Rankings);
            }
        }

        #endregion

        protected override void StartInternal()
        {
            OnStart();

            _myRankHeaderText.text = TermDefinition_RankingDialog.MyRank;
            _rankingHeaderText.text = TermDefinition_Common.Ranking;
            _closeButton.Label = TermDefinition_Common.Close;

            _closeButton.Sound = SoundEffectNames.Cancel;

            Disposables.Add(
                _closeButton.Click
                    .Subscribe(_ => Close()));
        }

        #region Binding callback

        // Viewバインド値が変更された流れで動くメソッドはここ

        private void SetTitle(string value)
        {
            _titleText.text = value;
        }

        private void SetMyRank(RankingContentModel value)
        {
            // A null rank shows the outside-ranking note, and the content control is still bound
            // to null.
            _myRankContentText.text = value != null ? string.Empty : TermDefinition_RankingDialog.OutsideRanking;

            _myRankContent.DataContext = value;
        }

        private void SetRankings(RankingContentModel[] value)
        {
            // A null array and an empty array both count as no entries and show the processing
            // note.
            _rankingListText.text = value.EmptyIfNull().Any() ? string.Empty : TermDefinition_RankingDialog.InProcessing;

            _rankingListView.DataContext = value;
        }

        #endregion
    }

    public class RankingDialogModel
        : BindableBase
    {
        /// <summary>
        /// A null myRank leaves MyRank null, which the dialog shows as outside the ranking.
        /// </summary>
        public RankingDialogModel(IEnumerable<Belsavio.DataModels.IRanking> ranks, Belsavio.DataModels.IRanking myRank, string title)
        {
            if (myRank != null)
            {
                MyRank = new RankingContentModel(myRank, false);
            }

            // ToArray runs the iterator here, so a null ranks throws from this constructor, and
            // the list view gets a fixed snapshot.
            Rankings = ToContentModels(ranks).ToArray();

            Title = title;
        }

        /// <summary>
        /// The dialog shows the ranks, the player's own rank and the title alone: the first rank
        /// and the button it was opened from are not read.
        /// </summary>
        public RankingDialogModel(string title, IEnumerable<Belsavio.DataModels.IRanking> ranks, Belsavio.DataModels.IRanking myRank, int firstRank, CommonButton openedFrom)
            : this(ranks, myRank, title)
        {
        }

        public string Title { get; private set; }
        public RankingContentModel MyRank { get; private set; }
        public RankingContentModel[] Rankings { get; private set; }

        IEnumerable<RankingContentModel> ToContentModels(IEnumerable<Belsavio.DataModels.IRanking> ranks)
        {
            foreach (var rank in ranks)
            {
                yield return new RankingContentModel(rank, true);
            }
        }

        /// <summary>
        /// The title is the ranking's title for the display type; a myRank with no rank (0) shows
        /// as outside the ranking.
        /// </summary>
        public RankingDialogModel(IEnumerable<Belsavio.DataModels.IRanking> ranks, Belsavio.DataModels.RankingDisplayType displayType, RankingUserType userType, Belsavio.DataModels.IRanking myRank)
            : this(ranks, myRank?.Rank > 0 ? myRank : null, myRank.GetTitle(displayType))
        {
        }
    }
}
