/*
 * Binds an EventPageModel to an event page. SetData checks the incoming data context, pushes its
 * ContentModels into the list view and then sets localized title and button labels. Later
 * ContentModels changes on the source run the same setter again. Callers wait for one user action
 * at a time through the Await methods. Each completes on the first matching click or is cancelled
 * by its token.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Event
{
    [DataContextType(typeof(EventPageModel))]
    public class EventView : CommonView, IDataContextType
    {
        Type IDataContextType.DataContextType => typeof(EventPageModel);

        private void OnDataInitialized(EventPageModel data)
        {
            _titleText.text = ScriptLocalization.TermDefinition_EventView.EventInProgress;
            _historyButton.Label = ScriptLocalization.TermDefinition_EventView.EventHistory;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        [BindingProperty("ContentModels")]
        public EventContentModel[] ContentModels
        {
            set
            {
                // A null or empty array shows the "no event in progress" message, and any item
                // clears it. The list still receives the raw value, even when it is null.
                _contentListText.text = value.EmptyIfNull().Any() ? String.Empty : ScriptLocalization.TermDefinition_EventView.ThereIsNoEventInProgress;
                _contentListView.ItemsSource = value;
            }
        }

        public Task<EventContentModel> AwaitItemClicked(CancellationToken ct)
        {
            // The first click on any list item completes the task. That item is cast to
            // EventContentModel, so list items must be of that type.
            return _contentListView.ItemClicked.ToFirstTask(ct).Then(t => (EventContentModel)t.Result.EventArgs.Item, this);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The cancel sound is assigned on every call, before the click is awaited.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task AwaitHistoryButtonClick(CancellationToken ct)
        {
            return _historyButton.Click.ToFirstTask(ct);
        }

        [SerializeField] private Text _titleText;
        [SerializeField] private CommonButton _historyButton;
        [SerializeField] private Text _contentListText;
        [SerializeField] private ListView _contentListView;
        [SerializeField] private CommonButton _returnButton;

        public EventPageModel ViewModel => (EventPageModel)DataContext;
        protected override void SetData(object source)
        {
            // With a null source the call returns and changes nothing.
            if (source == null || this == null) return;
            var data = source as EventPageModel;
            if (data == null) throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Event.EventViewModel");
            // The base call runs before the typed overload, so DataContext is already set when
            // content and labels are filled.
            base.SetData(source);
            SetData(data);
        }

        private void SetData(EventPageModel data)
        {
            ContentModels = data.ContentModels;
            // Labels come from localization terms, not from the model.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as EventPageModel;
            if (data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as EventPageModel;
            if (data == null) return;
            // Only ContentModels changes are forwarded, and other property names are ignored.
            if (e.PropertyName == "ContentModels")
            {
                ContentModels = data.ContentModels;
            }
        }
    }
}
