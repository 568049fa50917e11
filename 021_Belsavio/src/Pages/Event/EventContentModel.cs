/*
 * Wraps one ranking event outline as a bindable list item. The constructor copies the outline's
 * record text, period and progress markers once, while status, image, rank and progress are read
 * from the outline on every get. EventExtensions turns a nullable rank into display text.
 * GetRankingDialogModelAsync asks the shared event model for this event's detail and maps it to a
 * ranking dialog model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Ranking;

namespace Belsavio.Pages.Event
{
    public static class EventExtensions
    {
        /// <summary>
        /// A null rank means the player is not ranked and gives the out-of-ranking text; otherwise
        /// the localized rank format is filled with the number, so 3 becomes that format with 3 in
        /// it.
        /// </summary>
        public static string ToRankFormat(this int? value)
        {
            return value != null ? string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, (object) value.Value) : ScriptLocalization.TermDefinition_Common.OutOfRanking;
        }
    }

    public class EventContentModel : BindableBase
    {
        /// <summary>
        /// Holds the backing fields of the notifying properties, which the setters pass to
        /// SetProperty by ref.
        /// </summary>
        private struct NotifyRecord
        {
            public EventContentModel[] ContentModels;
            public bool EventAnnouncementIsRead;
        }
        /// <summary>
        /// Event args are created once per property and reused for every change notification
        /// instead of being allocated per change.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (ContentModels));
        private static readonly System.ComponentModel.PropertyChangedEventArgs EventAnnouncementIsReadProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (EventAnnouncementIsRead));
        private EventContentModel.NotifyRecord _value;
        private readonly EventModel _eventModel;

        public EventContentModel[] ContentModels
        {
            get
            {
                return _value.ContentModels;
            }
            set
            {
                SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
            }
        }

        public bool EventAnnouncementIsRead
        {
            get
            {
                return _value.EventAnnouncementIsRead;
            }
            set
            {
                SetProperty(ref _value.EventAnnouncementIsRead, value, EventAnnouncementIsReadProperty);
            }
        }

        public RankingEventOutline EventOutline { get; private set; }

        /// <summary>
        /// The outline and event model are kept for the read-through properties and for fetching
        /// the ranking detail later.
        /// </summary>
        public EventContentModel(RankingEventOutline outline, EventModel eventModel)
        {
            EventOutline = outline;
            _eventModel = eventModel;
            Record = TermExtensions.Format(outline.Record);
            Period = new Period(outline.StartDate, outline.EndDate);
            // One marker per required progress value, in the outline's order; required values 100
            // and 500 give two markers. The array is built only here, so later changes to the
            // outline's values don't reach it.
            EventPointMarkerContentModels = ToContentModels(outline.RequiredProgressValue.ToArray()).ToArray();
        }

        public Period Period { get; private set; }
        public EventStatus Status
        {
            get
            {
                return EventOutline.EventStatus;
            }
        }

        public int ImageId
        {
            get
            {
                return EventOutline.ImageId;
            }
        }

        public int? Rank
        {
            get
            {
                return EventOutline.MyRank;
            }
        }

        public float ProgressValue
        {
            get
            {
                return EventOutline.ProgressValue;
            }
        }

        public string Record { get; private set; }
        public EventPointMarkerViewModel[] EventPointMarkerContentModels { get; private set; }
        public int EventId
        {
            get
            {
                return this.EventOutline.Id;
            }
        }

        /// <summary>
        /// Lazily yields one marker per value as it is enumerated; an empty array yields none.
        /// </summary>
        public IEnumerable<EventPointMarkerViewModel> ToContentModels(float[] progressValues)
        {
            int i = 0;
            while (i < progressValues.Length)
            {
                float pv = progressValues[i];
                yield return new EventPointMarkerViewModel((long?) null, pv);
                i++;
            }
        }

        public Task<RankingDialogModel> GetRankingDialogModelAsync()
        {
            // Passes a default cancellation token, so this request can't be cancelled from here.
            // On success, the response detail supplies the dialog's top ranks, the player's rank
            // and the league name.
            return this._eventModel.GetRankingEventDetailAsync(EventOutline.Id, new System.Threading.CancellationToken()).OnSuccess<GetRankingEventDetailResponse, RankingDialogModel>((Func<GetRankingEventDetailResponse, RankingDialogModel>) (r =>
            {
                RankingEventDetail detail = r.Detail;
                return new RankingDialogModel(detail.TopRanks, detail.MyRank, detail.Outline.LeagueName);
            }));
        }
    }
}
