/*
 * Backs the event page: the list of ranking events that are not closed, the rotation banners and
 * the top announcement. The content list is built on first attach and rebuilt from the event model
 * each time its outline inventory changes. LoadAsync fetches the outlines response from the server
 * and fills the banners and the top announcement from it, and EventAnnouncementIsRead derives from
 * that announcement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Announcement;

namespace Belsavio.Pages.Event
{
    public class EventPageModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public EventContentModel[] ContentModels;
            public Belsavio.Pages.Announcement.AnnouncementBannerContentModel[] BannerContentModels;
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (ContentModels));
        private static readonly System.ComponentModel.PropertyChangedEventArgs BannerContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (BannerContentModels));
        private EventPageModel.NotifyRecord _value;
        private readonly AnnouncementModel _announcementModel;
        private readonly Belsavio.Models.EventModel _eventModel;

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

        public AnnouncementBannerContentModel[] BannerContentModels
        {
            get
            {
                return _value.BannerContentModels;
            }
            set
            {
                SetProperty(ref _value.BannerContentModels, value, BannerContentModelsProperty);
            }
        }

        private EventGroupModel GroupModel { get; set; }
        public AnnouncementOutlineEndDatePair TopAnnouncementInfo { get; private set; }
        public bool EventAnnouncementIsRead
        {
            get
            {
                // With no announcement loaded, or none returned, it counts as read.
                if (TopAnnouncementInfo == null)
                    return true;
                return TopAnnouncementInfo.Outline.IsRead;
            }
        }

        public EventPageModel(EventGroupModel groupModel)
        {
            this.GroupModel = groupModel;
            this._announcementModel = groupModel.Game.Announcement;
            this._eventModel = groupModel.EventModel;
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Any change in the outline inventory rebuilds the whole list from the not-closed
            // outlines, not only the changed item.
            this.Disposables.Add(((INotifyItemChanged<RankingEventOutline>)this._eventModel.RankingEventOutlines).Changed.Subscribe((Action<IInventoryItemChangedArg<RankingEventOutline>>)(_ => this.Update(_eventModel.GetRankingEventOutlinesWithoutClosed()))));
            // Also built once now, since the subscription only reacts to later changes.
            this.Update(_eventModel.GetRankingEventOutlinesWithoutClosed());
        }

        private void Update(IEnumerable<RankingEventOutline> outlines)
        {
            // Each call replaces the array, giving one change notification for the whole list.
            ContentModels = outlines.Select(x => new EventContentModel(x, _eventModel)).ToArray();
        }

        public Task LoadAsync(CancellationToken ct)
        {
            return this._eventModel.GetRankingEventOutlinesAsync(ct).OnSuccess<GetRankingEventOutlinesResponse>(x =>
            {
                // TopAnnouncementInfo is a plain property, so no change notification is raised for
                // it or for EventAnnouncementIsRead.
                TopAnnouncementInfo = x.TopAnnouncementInfo;
                // ToArray runs the lazy banner sequence inside the success callback, giving one
                // content model per banner in response order.
                BannerContentModels = ToBannerContentModels(x.Banners).ToArray();
            });
        }

        private IEnumerable<Belsavio.Pages.Announcement.AnnouncementBannerContentModel> ToBannerContentModels(IEnumerable<RotationBanner> banners)
        {
            // Each banner becomes an announcement banner model tied to the game's announcement
            // model.
            foreach (var banner in banners)
                yield return Belsavio.Pages.Announcement.AnnouncementBannerContentModel.CreateForAnnouncement(this._announcementModel, banner);
        }
    }
}
