/*
 * Unity view for the past-events history page, bound to an EventHistoryPageModel through its data
 * context. It shows one tab per event category and forwards a tab that turns on to the model's
 * SetCategory. Whenever the data context or the relevant properties change, it mirrors the model's
 * ContentModels and IsEmpty into the list view and an empty-state text. Callers wait on
 * AwaitReturn or AwaitContentClick to learn whether the user pressed back or picked an event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Event;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Belsavio.Pages.Event
{
    [DataContextType(typeof (EventHistoryPageModel))]
    public class EventHistoryPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        private ListView _contentListView;
        /// <summary>
        /// Needs at least four toggles, read by index in the order solo, solo hard, alliance,
        /// special.
        /// </summary>
        [SerializeField]
        private List<CommonToggle> _tabToggles;
        [SerializeField]
        private CommonButton _returnButton;

        System.Type IDataContextType.DataContextType
        {
            get
            {
                return typeof (EventHistoryPageModel);
            }
        }

        public EventHistoryPageModel ViewModel
        {
            get
            {
                return (EventHistoryPageModel) this.DataContext;
            }
        }

        /// <summary>
        /// Subscriptions come first so that later data context or property changes are handled. The
        /// same three steps then run once for a view model that is already set, since no change
        /// event would report it.
        /// </summary>
        private void OnStart()
        {
            {
                base.DataContextChanged.Subscribe((Action<object>) (dc =>
                {
                    // A null data context leaves the current list and text as they are.
                    if (this.ViewModel == null)
                        return;
                    this.SetBindingThis(this.ViewModel);
                    this.SetContentModels(this.ViewModel == null ? (EventContentModel[]) null : this.ViewModel.ContentModels);
                    this.SetIsEmpty(this.ViewModel == null ? false : this.ViewModel.IsEmpty);
                }));

                base.SourcePropertyChangedEvent.Subscribe(value =>
                {
                    string propertyName;
                    // A null property name is mapped to an empty string so the switch can take it;
                    // names not listed are ignored.
                    switch ((propertyName = value.EventArgs.PropertyName) != null ? propertyName : string.Empty)
                    {
                        // A category change is not pushed to the tabs; only the content list and
                        // the empty text follow the model.
                        case "SelectedCategory":
                            break;
                        case "ContentModels":
                            this.SetContentModels(this.ViewModel == null ? (EventContentModel[]) null : this.ViewModel.ContentModels);
                            break;
                        case "IsEmpty":
                            this.SetIsEmpty(this.ViewModel == null ? false : this.ViewModel.IsEmpty);
                            break;
                    }
                });
                if (this.ViewModel == null)
                    return;
                this.SetBindingThis(this.ViewModel);
                this.SetContentModels(this.ViewModel == null ? (EventContentModel[]) null : this.ViewModel.ContentModels);
                this.SetIsEmpty(this.ViewModel == null ? false : this.ViewModel.IsEmpty);
            }
        }

        private CommonToggle SoloEventToggle
        {
            get
            {
                return this._tabToggles[0];
            }
        }

        private CommonToggle SoloHardEventToggle
        {
            get
            {
                return this._tabToggles[1];
            }
        }

        private CommonToggle AllianceEventToggle
        {
            get
            {
                return this._tabToggles[2];
            }
        }

        private CommonToggle SpecialEventToggle
        {
            get
            {
                return this._tabToggles[3];
            }
        }

        protected override void StartInternal()
        {
            // OnStart runs before the labels are set and may already bind an existing view model.
            this.OnStart();
            this._titleText.text = ScriptLocalization.TermDefinition_EventHistoryPage.EventHistory;
            this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetBindingThis(EventHistoryPageModel value)
        {
            // The selected category's toggle is turned on before the tab handlers below are
            // subscribed, so this initial selection doesn't go through ChangeTab.
            this.GetToggle(value.SelectedCategory).IsOn = true;
            this.InitializeTab(value, EventCategory.Solo, ScriptLocalization.TermDefinition_EventHistoryPage.Lord);
            this.InitializeTab(value, EventCategory.SoloHard, ScriptLocalization.TermDefinition_EventHistoryPage.King);
            this.InitializeTab(value, EventCategory.Alliance, ScriptLocalization.TermDefinition_Common.Alliance);
            // The special tab is hidden, which matches GetToggle throwing for that category.
            this.SpecialEventToggle.gameObject.SetActive(false);
        }

        private void InitializeTab(EventHistoryPageModel model, EventCategory category, string name)
        {
            CommonToggle target = this.GetToggle(category);
            target.Label = name;
            // Each tab passes its own category to ChangeTab; the subscription is added to
            // DataContextDisposables.
            this.DataContextDisposables.Add(target.IsOnChanged.Subscribe((Action<bool>) (isOn => this.ChangeTab(model, category, isOn))));
        }

        private CommonToggle GetToggle(EventCategory category)
        {
            switch (category)
            {
                case EventCategory.Solo:
                    return this.SoloEventToggle;
                case EventCategory.Alliance:
                    return this.AllianceEventToggle;
                case EventCategory.SoloHard:
                    return this.SoloHardEventToggle;
                case EventCategory.Special:
                    // Special has no toggle mapping and throws here; any other unknown value
                    // throws IndexOutOfRangeException.
                    throw new InvalidOperationException("未実装なEventCategoryが選択されました。EventCategory." + category);
                default:
                    throw new IndexOutOfRangeException("想定外なEventCategoryが選択されました");
            }
        }

        private void ChangeTab(EventHistoryPageModel model, EventCategory category, bool isOn)
        {
            // A toggle switched off is ignored, so only the toggle that turns on updates the
            // model.
            if (!isOn)
                return;
            model.SetCategory(category);
        }

        private void SetContentModels(EventContentModel[] value)
        {
            this._contentListView.DataContext = value;
        }

        private void SetIsEmpty(bool value)
        {
            // The text is shown only for an empty list; otherwise it is cleared.
            this._contentListText.text = value ? ScriptLocalization.TermDefinition_EventHistoryPage.ThereAreNoParticipatedEventInThePast : string.Empty;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first click of the back button, or follows the token.
            return this._returnButton.Click.ToFirstTask(ct);
        }

        public Task<RankingEventOutline> AwaitContentClick(CancellationToken ct)
        {
            // Completes on the first item click. The clicked item must be an EventContentModel,
            // and its outline is returned.
            return this._contentListView.ItemClicked.ToFirstTask(ct).Then<ItemEventPattern, RankingEventOutline>((Func<Task<ItemEventPattern>, RankingEventOutline>) (t => ((EventContentModel) t.Result.EventArgs.Item).EventOutline));
        }
    }
}
