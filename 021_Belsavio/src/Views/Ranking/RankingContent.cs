/*
 * Shows one ranking row: rank number or medal icon, thumbnail, name with alliance tag, points, and
 * a badge on the player's own row. The view rebuilds the whole row from RankingContentModel at
 * start and on each data context change. RankingContentModel treats a non-alliance entry without a
 * user as a dummy. A dummy is shown with a missing-user image and a not-found name.
 */
using System;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Common.Profile;
using Belsavio.Views.Alliance;
using Belsavio.Views.User;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using System.Linq;

namespace Belsavio.Views.Ranking
{
    [DataContextType(typeof(RankingContentModel))]
    public class RankingContent : CommonView, IDataContextType, IAssetConsumer
    {
        #region SerializeField

        [SerializeField]
        protected Text _rankText;
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        protected Text _nameText;
        [SerializeField]
        protected Text _pointText;
        [SerializeField]
        private Image _rankInImage;
        [SerializeField]
        private Image _rankIconImage;
        /// <summary>
        /// One sprite for each of the top three ranks, indexed by rank minus one.
        /// </summary>
        [SerializeField]
        private Sprite[] _rankIcons = new Sprite[3];

        #endregion

        public RankingContentModel ViewModel { get { return (RankingContentModel)DataContext; } }

        System.Type IDataContextType.DataContextType { get { return typeof(RankingContentModel); } }

        #region Unity callbacks

        void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null) { return; }
                    SetBindingThis(this.ViewModel);

                });

            if (this.ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(RankingContentModel value)
        {
            var ranking = value.Ranking;
            this.ShowThumbnail(value, ranking);
            this.SetRankIcon(ranking.Rank);
            _nameText.text = value.IsDummyUser
                ? I2.Loc.ScriptLocalization.TermDefinition_Common.UserNotFoundInThisWorld
                : ranking.Alliance.GetDisplayAllianceTag() + ranking.Name;
            // Point is already text; when it has no built-in suffix "pt" is appended, so "1200"
            // becomes "1200pt".
            _pointText.text = ranking.HasPointSuffix
                ? ranking.Point
                : ranking.Point + "pt";
            // The badge shows only when the model allows it and the row is the player's own.
            _rankInImage.gameObject.SetActive(value.BadgeVisible && ranking.IsSelf);
        }

        void ShowThumbnail(RankingContentModel value, IRanking ranking)
        {
            // Order matters here. The dummy check comes first, so a dummy row gets the
            // missing-user image even without an ImageId. A missing ImageId clears the thumbnail
            // before the alliance or user choice is made.
            if (value.IsDummyUser)
            {
                _thumbnailContent.DataContext = new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.MissingUser);
            }
            else if (!ranking.ImageId.HasValue)
            {
                _thumbnailContent.DataContext = null;
            }
            else if (ranking.Type == RankingType.Alliance)
            {
                _thumbnailContent.DataContext = new AllianceThumbnailContentModel(ranking.Alliance, true);
            }
            else
            {
                _thumbnailContent.DataContext = new UserThumbnailContentModel(ranking.User, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            }
        }
        private void SetRankIcon(int rank)
        {
            // Ranks above 3 show as a number with the icon hidden, while ranks 1 to 3 use a
            // sprite; rank 2 takes _rankIcons[1]. A rank of 0 or below gives an index below 0, for
            // which ElementAtOrDefault yields null.
            if (rank > 3)
            {
                _rankText.text = rank.ToString();
                _rankIconImage.gameObject.SetActive(false);
                return;
            }
            _rankText.text = string.Empty;
            _rankIconImage.sprite = this._rankIcons.ElementAtOrDefault(rank - 1);
            _rankIconImage.gameObject.SetActive(true);
        }

        #endregion
    }

    public class RankingContentModel
    {
        public RankingContentModel(IRanking ranking, bool badgeVisible)
        {
            Ranking = ranking;
            BadgeVisible = badgeVisible;
        }

        public IRanking Ranking { get; private set; }

        public bool BadgeVisible { get; private set; }

        public bool IsDummyUser
        {
            get
            {
                // A dummy is a user-type entry with no User; alliance entries are never dummies.
                return !(this.Ranking.Type == RankingType.Alliance || this.Ranking.User != null);
            }
        }
    }
}
