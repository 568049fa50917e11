/*
 * Holds the state of the event history page: the selected category, the closed ranking events of
 * that category as content models, and whether that list is empty. UpdateEvent sets all three
 * together and writes the category back to the shared group model. It runs on construction, on
 * each SetCategory call, and whenever the event model reports a change after the first attach.
 */
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Event
{
    public class EventHistoryPageModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public EventCategory SelectedCategory;
            public EventContentModel[] ContentModels;
            public bool IsEmpty;
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs SelectedCategoryProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (SelectedCategory));
        private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (ContentModels));
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsEmptyProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof (IsEmpty));
        private EventHistoryPageModel.NotifyRecord _value;
        private EventGroupModel GroupModel { get; set; }
        private EventModel EventModel { get; set; }

        public EventCategory SelectedCategory
        {
            get
            {
                return this._value.SelectedCategory;
            }
            set
            {
                this.SetProperty<EventCategory>(ref this._value.SelectedCategory, value, SelectedCategoryProperty);
            }
        }

        public EventContentModel[] ContentModels
        {
            get
            {
                return this._value.ContentModels;
            }
            set
            {
                this.SetProperty<EventContentModel[]>(ref this._value.ContentModels, value, ContentModelsProperty);
            }
        }

        public bool IsEmpty
        {
            get
            {
                return this._value.IsEmpty;
            }
            set
            {
                this.SetProperty<bool>(ref this._value.IsEmpty, value, IsEmptyProperty);
            }
        }

        public EventHistoryPageModel(EventGroupModel groupModel)
        {
            GroupModel = groupModel;
            EventModel = GroupModel.EventModel;
            // Starts on the group's remembered category, so the list is filled before any view
            // binds.
            UpdateEvent(groupModel.SelectedEventCategory);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Reloads with the current category on each event change; the subscription is kept in
            // Disposables.
            this.Disposables.Add(EventModel.EventChanged.Subscribe((System.Action)(() => this.UpdateEvent(this.SelectedCategory))));
        }

        private void UpdateEvent(EventCategory category)
        {
            SelectedCategory = category;
            // Written back so the group model keeps the last chosen category for the next time the
            // page is built.
            GroupModel.SelectedEventCategory = this.SelectedCategory;
            // Builds a new content model for each closed outline of the category, all sharing this
            // page's event model.
            ContentModels = EventModel.GetClosedRankingEventOutlinesBy(category).Select<RankingEventOutline, EventContentModel>((System.Func<RankingEventOutline, EventContentModel>)(x => new EventContentModel(x, EventModel))).ToArray();
            // Set after ContentModels; for example, zero closed events give true, which the page
            // shows as its empty-state text.
            IsEmpty = ContentModels.Length == 0;
        }

        public void SetCategory(EventCategory category)
        {
            UpdateEvent(category);
        }
    }
}
