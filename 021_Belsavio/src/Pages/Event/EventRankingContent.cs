/*
 * Displays one ranking row from its data context. It shows the row's name, its point total and its
 * rank, and builds a thumbnail model for a child content control. The model is pushed into the UI
 * at three points: when the data context changes, when the model raises a property change, and
 * once at start if a model is already set. StartInternal runs the base start first and then wires
 * these subscriptions. Ranks 1 to 3 show a sprite from a three-slot icon array, and higher ranks
 * show the number as text.
 */
using System;
using System.Linq;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Event
{
    [WelneLio.DataContextType(typeof(EventRankingContentModel))]
    public class EventRankingContent : WelneLio.UI.Controls.CommonView, WelneLio.IDataContextType
    {
        [SerializeField]
        private Text _rankText;
        [SerializeField]
        private Belsavio.ContentControl _thumbnailContent;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _pointText;
        [SerializeField]
        private Image _rankIconImage;

        /// <summary>
        /// The slot index is rank minus one, so slot 0 is the icon for rank 1.
        /// </summary>
        [SerializeField]
        private Sprite[] _rankIcons = new Sprite[3];

        System.Type WelneLio.IDataContextType.DataContextType => typeof(EventRankingContentModel);


        public EventRankingContentModel ViewModel => (EventRankingContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                // The thumbnail is rebuilt only here and in the start-up path, never from property
                // notifications.
                SetBindingThis(this.ViewModel);

                SetName(this.ViewModel?.Name);
                SetEventRank(this.ViewModel?.EventRank);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(EventRankingContentModel.Name):
                        SetName(this.ViewModel?.Name);
                        break;
                    case nameof(EventRankingContentModel.EventRank):
                        SetEventRank(this.ViewModel?.EventRank);
                        break;
                    // Changes to User and IsAlliance trigger no refresh, so the thumbnail keeps
                    // whatever was built at the last data context change.
                    case nameof(EventRankingContentModel.User):
                        break;
                    case nameof(EventRankingContentModel.IsAlliance):
                        break;
                    default:
                        break;
                }
            });

            // The data context may already be set before Start, in which case no change event
            // fires for it, so the current model is applied directly.
            if (ViewModel != null)
            {
                SetBindingThis(this.ViewModel);

                SetName(this.ViewModel?.Name);
                SetEventRank(this.ViewModel?.EventRank);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        void SetBindingThis(EventRankingContentModel value)
        {
            // An alliance row shows the user's alliance summary, while a user row shows the user
            // with the profile menu mode that makes the alliance button visible.
            if (value.IsAlliance)
            {
                _thumbnailContent.DataContext = new Views.Alliance.AllianceThumbnailContentModel(value.User.AllianceSummary,true);
            }
            else
            {
                _thumbnailContent.DataContext = new Views.User.UserThumbnailContentModel(value.User, true,
                    Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
        }
        }

        void SetEventRank(DataModels.RankingEventRank value)
        {
            // The point total goes through ToSeparateString and gets a "pt" suffix, and then the
            // rank decides between an icon and a number.
            this._pointText.text = $"{value.Point.ToSeparateString()}pt";

            SetRankIcon(value.Rank);
        }

        void SetRankIcon(int rank)
        {
            // For example, rank 5 sets the text "5" and hides the icon. Rank 2 clears the text,
            // picks _rankIcons[1] and shows the icon. A rank of 0 or below, or a slot past the
            // array's end, gives ElementAtOrDefault's null sprite.
            if (rank > 3)
            {
                _rankText.text = rank.ToString();
                _rankIconImage.gameObject.SetActive(false);
            }
            else
            {
                _rankText.text = string.Empty;
                _rankIconImage.sprite = _rankIcons.ElementAtOrDefault(rank - 1);
                _rankIconImage.gameObject.SetActive(true);
            }
        }

        void SetName(string value)
        {
            this._nameText.text = value;
        }

    }
}
