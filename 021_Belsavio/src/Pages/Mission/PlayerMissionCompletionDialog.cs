/*
 * A dialog listing completed player missions and the rewards they earned. Its model holds the
 * completed mission progress array and derives the rewards by flattening each mission's reward
 * plans; the dialog binds both arrays to list views whenever its data context is set, and closes
 * on the close button.
 */
using System;
using UnityEngine;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Models;
using Belsavio.Dialog;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using Belsavio;

namespace Belsavio.Pages.Mission{
    [DataContextType(typeof(PlayerMissionCompletionDialogModel))]
    public  class PlayerMissionCompletionDialog : TaskNavigation.Navigatables.Dialogs.DialogBase, IDataContextType{
        
        [SerializeField]
        UnityEngine.UI.Text _titleText;

        [SerializeField]
        UnityEngine.UI.Text _descriptionText;
        
        [SerializeField]
        UnityEngine.UI.Text _noteText;
        
        [SerializeField]
        UnityEngine.UI.Text _missionHeaderText;

        [SerializeField]
        ListView _missionListView;

        [SerializeField]
        UnityEngine.UI.Text _rewardHeaderText;

        [SerializeField]
        ListView _rewardListView;
        
        [SerializeField]
        CommonButton _closeButton;
        
        Type IDataContextType.DataContextType{ get{ return typeof(PlayerMissionCompletionDialogModel); } }

        public PlayerMissionCompletionDialogModel ViewModel{ get{ return (PlayerMissionCompletionDialogModel)this.DataContext; } }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(
                dc =>
                {
                    // A null data context leaves both lists unchanged.
                    if (this.ViewModel == null) return;
                    { 
                        this.SetMissions(this.ViewModel == null ? null : this.ViewModel.Missions);
                        this.SetRewards(this.ViewModel == null ? null : this.ViewModel.Rewards);
                    }
                }
            );
            // Applies a data context already present at start, in addition to later changes
            // delivered by the subscription above.
            if(this.ViewModel != null)
            { 
                this.SetMissions(this.ViewModel == null ? null : this.ViewModel.Missions);
                this.SetRewards(this.ViewModel == null ? null : this.ViewModel.Rewards);
            }
        }
        
        protected override void StartInternal()
        {
            this.OnStart();
            // All headings and button texts come from localization, not from the model; only the
            // two lists are data-driven.
            this._titleText.text = ScriptLocalization.TermDefinition_PlayerMissionCompletionDialog.Title;
            this._noteText.text = ScriptLocalization.TermDefinition_PlayerMissionCompletionDialog.DirectSendItem;
            this._descriptionText.text = ScriptLocalization.TermDefinition_Common.MissionComplete;
            this._missionHeaderText.text = ScriptLocalization.TermDefinition_Common.AchievedMissions;
            this._rewardHeaderText.text = ScriptLocalization.TermDefinition_Common.AchievedRewards;
            this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            this._closeButton.Sound = SoundEffectNames.Cancel;
            this.Disposables.Add(this._closeButton.Click.Subscribe(() => this.Close()));
        }
        
        void SetMissions(PlayerMissionProgress[] value)
        {
            // The list view receives the array itself as its data context, null included.
            this._missionListView.DataContext = value;
        }
        
        void SetRewards(RewardPlan[] value)
        {
            this._rewardListView.DataContext = value; 
        }
    }
    
    public class PlayerMissionCompletionDialogModel{

        public PlayerMissionProgress[] Missions{ get; private set; }

        /// <summary>
        /// Recomputed on every read, in mission order: two missions with one and two rewards give
        /// an array of three, the first mission's reward first. Missions and each mission's
        /// Info.Rewards must be non-null here.
        /// </summary>
        public RewardPlan[] Rewards{ get{ return this.Missions.SelectMany(mission => mission.Info.Rewards).ToArray(); } }

        public PlayerMissionCompletionDialogModel(PlayerMissionProgress[] missionResults) { this.Missions = missionResults; }
    }
}
