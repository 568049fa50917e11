/*
 * Shows one ranking row. The row has the rank as a top-three icon or a number, a user or alliance
 * thumbnail, the name prefixed by the alliance tag, the points, and a badge on the player's own
 * row. Binding runs when the view starts if a model is already present. It runs again on each
 * later DataContext change that leaves a non-null model.
 */
using System;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Views.Alliance;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Common.Profile;

namespace Belsavio.Pages.Rankings
{
    [DataContextType(typeof(RankingContentModel))]
    public class RankingContent : CommonView, IDataContextType, IAssetConsumer
    {
        [SerializeField] protected Text _rankText;
        [SerializeField] private ContentControl _thumbnailContent;
        [SerializeField] protected Text _nameText;
        [SerializeField] protected Text _pointText;
        [SerializeField] private Image _rankInImage;
        [SerializeField] private Image _rankIconImage;
        [SerializeField]
        private Sprite[] _rankIcons = new Sprite[3];

        Type IDataContextType.DataContextType
        {
            get { return typeof(RankingContentModel); }
        }

        public RankingContentModel ViewModel
        {
            get { return (RankingContentModel) DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
            });

            if (ViewModel != null)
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

            ShowThumbnail(ranking);

            SetRankIcon(ranking.Rank);
            _nameText.text = ranking.Alliance.GetDisplayAllianceTag() + ranking.Name;
            _pointText.text = ranking.Point;
            // The badge needs both flags: the model must allow it and the entry must be the
            // player's own.
            _rankInImage.gameObject.SetActive(value.BadgeVisible && ranking.IsSelf);
        }

        private void ShowThumbnail(IRanking ranking)
        {
            // Without an image id, the thumbnail's current DataContext is left as it was.
            if (ranking.ImageId == null)
            {
                return;
            }
            if (ranking.Type == RankingType.User)
            {
                // User rankings are cast to RankingUser to get the user outline. Any other type
                // shows the ranking's alliance.
                var rankedUser = ((RankingUser) ranking).UserOutline;
                _thumbnailContent.DataContext = new UserThumbnailContentModel(rankedUser, true,
                    ProfileDialogModel.MenuMode.VisibleAllianceButton);
            }
            else
            {
                _thumbnailContent.DataContext = new AllianceThumbnailContentModel(ranking.Alliance, true);
            }
        }

        private void SetRankIcon(int rank)
        {
            // For example, rank 7 shows the text 7 and hides the icon. Rank 2 clears the text and
            // shows _rankIcons[1].
            if (rank > 3)
            {
                _rankText.text = rank.ToString();
                _rankIconImage.gameObject.SetActive(false);
            }
            else
            {
                _rankText.text = string.Empty;
                // ElementAtOrDefault returns null instead of throwing when rank - 1 is outside the
                // array, as with rank 0.
                _rankIconImage.sprite = _rankIcons.ElementAtOrDefault(rank - 1);
                _rankIconImage.gameObject.SetActive(true);
            }
        }
    }
}
