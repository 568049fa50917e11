/*
 * Drives the event detail header: the banner and icon images, the period text, the header title
 * with its red or blue sprite, and a progress area showing remaining time. On start it binds the
 * current page model. It also subscribes to context replacement and to property change
 * notifications. Of the named properties, only ImageId and Period changes refresh anything, and
 * each refreshes only its own part. Outside announcement mode, binding adds a one-second interval
 * that rewrites the remaining time and re-reads the outline status. Each tick therefore updates
 * the title, sprite and progress visibility from the current status.
 */
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using I2.Loc;

namespace Belsavio.Pages.Event
{
    [DataContextType(typeof(EventDetailPageModel))]
    public class EventDetailHeaderContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        #region inspector
        [SerializeField]
        private RawImage _bannerRawImage = default(RawImage);

        [SerializeField]
        private RawImage _iconRawImage = default(RawImage);

        [SerializeField]
        private Text _headerText = default(Text);

        [SerializeField]
        private Image _headerImage = default(Image);

        /// <summary>
        /// Needs at least two sprites: index 0 is read as the red header and index 1 as the blue
        /// one. A shorter list throws when either is read.
        /// </summary>
        [SerializeField]
        private List<Sprite> _headerSprites = default(List<Sprite>);

        [SerializeField]
        private GameObject _statusGroup = default(GameObject);

        [SerializeField]
        private GameObject _progressGroup = default(GameObject);

        [SerializeField]
        private Text _progressLabelText = default(Text);

        [SerializeField]
        private Text _progressValueText = default(Text);

        [SerializeField]
        private Text _periodText = default(Text);
        #endregion

        Type IDataContextType.DataContextType
        {
            get { return typeof(EventDetailPageModel); }
        }

        public EventDetailPageModel ViewModel
        {
            get
            {
                return (EventDetailPageModel)DataContext;
            }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                // Replacing the whole context refreshes status, images and period together.
                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                SetPeriod(ViewModel == null ? null : ViewModel.Period);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // These notifications are ignored here. In particular, a Detail change does
                    // not re-run SetStatus or add a new interval.
                    case "Detail":
                        return;
                    case "ImageId":
                        SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                        return;
                    case "Period":
                        SetPeriod(ViewModel == null ? null : ViewModel.Period);
                        return;
                    case "Contents":
                    case "MyRank":
                    case "TopRanks":
                    case "IsAnnouncementMode":
                        return;
                }
            });

            // Binds a context that was already assigned before start, since the subscriptions only
            // react to later changes.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
                SetPeriod(ViewModel == null ? null : ViewModel.Period);
            }
        }

        private Sprite RedHeaderSprite
        {
            get
            {
                return _headerSprites[0];
            }
        }

        private Sprite BlueHeaderSprite
        {
            get
            {
                return _headerSprites[1];
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetImageId(int value)
        {
            // The same id selects both the banner and the icon texture. Both loads start without
            // being awaited, so this method returns at once.
            _bannerRawImage.SetBannerTextureAsync(this.GetAssetManager(), value, WWWBannerTextureType.RankingEvent).FireAndForget();
            _iconRawImage.SetWWWIconTextureAsync(this.GetAssetManager(), value, WWWIconTextureType.RankingEventIcon).FireAndForget();
        }

        private void SetPeriod(Period value)
        {
            _periodText.text = value.Format();
        }

        private void SetBindingThis(EventDetailPageModel value)
        {
            // Status is set right away so the header is correct before the first interval tick.
            SetStatus(value);

            // Announcement mode never gets the timer. Otherwise UpdateRemainderTime is registered
            // through AddIntervalUpdateForDataContext with a one-second period.
            if (!value.IsAnnouncementMode)
                AddIntervalUpdateForDataContext(() => UpdateRemainderTime(value), TimeSpan.FromSeconds(1), true);
        }

        private void UpdateRemainderTime(EventDetailPageModel model)
        {
            RankingEventOutline outline = model.Detail.Outline;

            // Once the event is Closed, the remaining-time text keeps its last value. SetStatus
            // hides the progress group in that case.
            if (outline.EventStatus != EventStatus.Closed)
            {
                _progressValueText.text = outline.GetAvailableRemainderTime().Format();
            }

            // Re-evaluating status each tick lets the header follow a change, e.g. from
            // Preinitiation to Open: the title changes, the sprite becomes red, and the progress
            // label is rewritten.
            SetStatus(model);
        }

        private void SetStatus(EventDetailPageModel value)
        {
            // Announcement mode hides the whole status group and shows the plan title on the blue
            // sprite. The outline status is not read.
            if (value.IsAnnouncementMode)
            {
                _statusGroup.SetActive(false);
                _headerText.text = ScriptLocalization.TermDefinition_EventDetailView.EventPlan;
                _headerImage.sprite = BlueHeaderSprite;
            }
            else
            {
                EventStatus eventStatus = value.Detail.Outline.EventStatus;

                // The progress group is visible for Preinitiation and Open, and hidden only for
                // Closed.
                _progressGroup.SetActive(eventStatus != EventStatus.Closed);

                switch (eventStatus)
                {
                    // Preinitiation and Open differ only in title and sprite color. Both label the
                    // progress with the formatted status.
                    case EventStatus.Preinitiation:
                        _headerText.text = ScriptLocalization.TermDefinition_EventDetailView.EventInPreparation;
                        _headerImage.sprite = BlueHeaderSprite;
                        _progressLabelText.text = eventStatus.Format();
                        break;

                    case EventStatus.Open:
                        _headerText.text = ScriptLocalization.TermDefinition_EventDetailView.EventInProgress;
                        _headerImage.sprite = RedHeaderSprite;
                        _progressLabelText.text = eventStatus.Format();
                        break;

                    // The progress label is not touched here, because its group was just hidden.
                    case EventStatus.Closed:
                        _headerText.text = ScriptLocalization.TermDefinition_EventDetailView.EventEnded;
                        _headerImage.sprite = BlueHeaderSprite;
                        break;
                }
            }
        }
    }
}
