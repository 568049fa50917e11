/*
 * Shows the mission page with three tabs, player mission, quest and gallery quest, each a toggle
 * carrying a completed-count badge. On start it binds the view model: it switches on the tab for
 * the selected type, subscribes to each toggle, and refreshes badges whenever the view model
 * reports a count change. Tab content comes from MissionPageModel.CreateTabContentModel, is
 * loaded, and only then becomes the data context of both the header and the content control.
 * MissionNavigator waits on AwaitReturn to leave the page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using System.Collections;
using System;
using System.Collections.Generic;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using GeneratedCommon;
using Belsavio.Models;
using Belsavio.DataModels;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Inventories;
using I2.Loc;
namespace Belsavio.Pages.Mission
{
    [DataContextType(typeof(MissionPageModel))]
    public class MissionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        RawImage _backgroundImage;

        [SerializeField]
        ContentControl _headerContentControl;

        [SerializeField]
        ContentControl _contentControl;

        [SerializeField]
        CommonButton _returnButton;

        [SerializeField]
        List<CommonToggle> _tabToggles;

        /// <summary>
        /// Maps toggle positions to mission types: _tabToggles[i] is the tab for
        /// _missionTabIndices[i], so the serialized toggle list must follow this order and hold at
        /// most three entries.
        /// </summary>
        static readonly MissionType[] _missionTabIndices
            = { MissionType.PlayerMission, MissionType.Quest, MissionType.GallaryQuest };

        Type IDataContextType.DataContextType { get { return typeof(MissionPageModel); } }

        public MissionPageModel ViewModel { get { return (MissionPageModel)this.DataContext; } }

        /// <summary>
        /// Applies the same bindings both for a data context set later, through the subscription,
        /// and for one already present at start, in the final block.
        /// </summary>
        void OnStart()
        {
            this.DataContextChanged.Subscribe(
                dc =>
                {
                    if (this.ViewModel == null) return;
                    {
                        this.SetBindingThis(this.ViewModel);
                        this.SetPlayerMissionCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.PlayerMissionCompletedCount);
                        this.SetQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.QuestCompletedCount);
                        this.SetGalleryQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.GalleryQuestCompletedCount);
                    }
                }
            );
            this.SourcePropertyChangedEvent.Subscribe(
                value =>
                {
                    // The case names match the PropertyChangedEventArgs names in MissionPageModel;
                    // renaming a property there stops its badge updating here. SelectedMissionType
                    // is matched but ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "PlayerMissionCompletedCount":
                            this.SetPlayerMissionCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.PlayerMissionCompletedCount);
                            break;
                        case "QuestCompletedCount":
                            this.SetQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.QuestCompletedCount);
                            break;
                        case "GalleryQuestCompletedCount":
                            this.SetGalleryQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.GalleryQuestCompletedCount);
                            break;
                        case "SelectedMissionType": break;
                    }
                }
            );
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetPlayerMissionCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.PlayerMissionCompletedCount);
                this.SetQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.QuestCompletedCount);
                this.SetGalleryQuestCompletedCount(this.ViewModel == null ? default(int) : this.ViewModel.GalleryQuestCompletedCount);
            }
        }

        protected override void StartInternal()
        {
            this.OnStart();
            this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Loads content for whatever type the group model holds at this point, so the page
            // opens on the last selected tab; the controls get the model only after LoadAsync
            // finishes.
            var cm = this.ViewModel.CreateTabContentModel();
            yield return cm.LoadAsync();
            this._headerContentControl.DataContext = cm;
            this._contentControl.DataContext = cm;
        }

        void SetBindingThis(MissionPageModel value)
        {
            // The selected tab is switched on before InitializeToggles subscribes, so this initial
            // change is not routed to ChangeTab by those subscriptions.
            this.GetMissionTab(value.SelectedMissionType).IsOn = true;
            this.InitializeToggles(value);
        }

        void SetPlayerMissionCompletedCount(int value)
        {
            this.SetBadge(this.GetMissionTab(MissionType.PlayerMission), value);
        }

        void SetQuestCompletedCount(int value)
        {
            this.SetBadge(this.GetMissionTab(MissionType.Quest), value);
        }

        void SetGalleryQuestCompletedCount(int value)
        {
            this.SetBadge(this.GetMissionTab(MissionType.GallaryQuest), value);
        }

        void InitializeToggles(MissionPageModel vm)
        {
            // Each subscription goes into DataContextDisposables and captures vm, the view model
            // passed in, not whichever one is current later.
            for (int i = 0; i < this._tabToggles.Count; i++)
            {
                switch (_missionTabIndices[i])
                {
                    case MissionType.PlayerMission:
                        this._tabToggles[i].Label = ScriptLocalization.TermDefinition_MissionPage.DailyPlayerMissionTab;
                        this.DataContextDisposables.Add(this._tabToggles[i].IsOnChanged.AsObservable().Subscribe(isOn => { this.ChangeTab(vm, MissionType.PlayerMission, isOn); }));
                        break;

                    case MissionType.Quest:
                        this._tabToggles[i].Label = ScriptLocalization.TermDefinition_Common.Quest;
                        this.DataContextDisposables.Add(this._tabToggles[i].IsOnChanged.AsObservable().Subscribe(isOn => { this.ChangeTab(vm, MissionType.Quest, isOn); }));
                        break;

                    case MissionType.GallaryQuest:
                        this._tabToggles[i].Label = ScriptLocalization.TermDefinition_MissionPage.GalleryQuestTab;
                        this.DataContextDisposables.Add(this._tabToggles[i].IsOnChanged.AsObservable().Subscribe(isOn => { this.ChangeTab(vm, MissionType.GallaryQuest, isOn); }));
                        break;
                }
            }
        }

        CommonToggle GetMissionTab(MissionType missionType)
        {
            // A type absent from _missionTabIndices gives -1, and the list indexer then throws.
            var index = Array.IndexOf(_missionTabIndices, missionType);
            return this._tabToggles[index];
        }

        void SetBadge(CommonToggle toggle, int count)
        {
            // Only the first CommonBadge under the toggle is updated; a toggle without one is
            // skipped.
            var toggleBadge = toggle.GetComponentInChildren<CommonBadge>();
            if (toggleBadge != null)
            {
                toggleBadge.SetData(count);
            }
        }

        void ChangeTab(MissionPageModel viewModel, MissionType missionType, bool isOn)
        {
            // Switching a toggle off does nothing; only the tab being switched on triggers a
            // reload.
            if (isOn && viewModel != null)
            {
                // Writes through to the group model, which also recomputes its filter type before
                // the new content model is created from it.
                viewModel.SelectedMissionType = missionType;
                var cm = viewModel.CreateTabContentModel();
                cm.LoadAsync().OnSuccess(() =>
                {
                    // Drops a load that finished after the user moved on: tapping Quest and then
                    // Gallery Quest quickly, a late Quest load finds Gallery selected and is
                    // discarded.
                    if (viewModel.SelectedMissionType != missionType) return;
                    // Clears the saved selection view position on the group model before the new
                    // content is shown.
                    viewModel.SetViewPosition(null);
                    this._headerContentControl.DataContext = cm;
                    this._contentControl.DataContext = cm;
                });
            }
        }

        public void Dispose()
        {
            // Only the first IDisposable component found under the content control is disposed.
            var disposable = this._contentControl.GetComponentInChildren<IDisposable>(); if(disposable != null) disposable.Dispose();
        }

        internal Task AwaitReturn(CancellationToken ct)
        {
            // The returned task is what MissionTransition in MissionNavigator waits on before
            // moving to Close.
            this._returnButton.Sound = SoundEffectNames.Cancel;
            return this._returnButton.Click.ToFirstTask(ct);
        }
    }
}
