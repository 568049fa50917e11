/*
 * Shows one quest's details: a type icon, name, description and two reward lists, with a Complete
 * button and a Close button. The dialog's result is a bool: Complete closes with true, while the
 * close button uses the parameterless Close. The view model's values are pushed into the controls
 * when the data context changes and once at start if one is present, and the Complete button is
 * usable only when the quest is completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Models;
using Belsavio.Dialog;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using Belsavio;

namespace Belsavio.Pages.Mission{

    [DataContextType(typeof(QuestDetailDialogModel))]
    public  class QuestDetailDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<bool>, IComposite, IDataContextType, IAssetConsumer{
        
        [SerializeField]
        UnityEngine.UI.Text _titleText;

        [SerializeField]
        UnityEngine.UI.Image _typeIconImage;
        
        [SerializeField]
        UnityEngine.UI.Text _descriptionText;
        
        [SerializeField]
        UnityEngine.UI.Text _rewardHeaderText;

        [SerializeField]
        ListView _largeContentListView;

        [SerializeField]
        ListView _smallContentListView;
        
        [SerializeField]
        CommonButton _closeButton;

        [SerializeField]
        List<CommonButton> _footerButtons;
        
        Type IDataContextType.DataContextType{ get{ return typeof(QuestDetailDialogModel); } }

        public QuestDetailDialogModel ViewModel{ get{ return (QuestDetailDialogModel)this.DataContext; } }

        void OnStart()
        {
            this.DataContextChanged.Subscribe(
                dc =>
                {
                    if (this.ViewModel == null) return;
                    { 
                        this.SetQuestType(this.ViewModel == null ? default(QuestType) : this.ViewModel.QuestType);
                        this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
                        this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
                        this.SetIsCompleted(this.ViewModel == null ? false : this.ViewModel.IsCompleted);
                        this.SetLargeRewards(this.ViewModel == null ? null : this.ViewModel.LargeRewards);
                        this.SetSmallRewards(this.ViewModel == null ? null : this.ViewModel.SmallRewards);
                    }
                }
            );
            // Applies a data context already present at start; later ones arrive through the
            // subscription above.
            if(this.ViewModel != null)
            { 
                this.SetQuestType(this.ViewModel == null ? default(QuestType) : this.ViewModel.QuestType);
                this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
                this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
                this.SetIsCompleted(this.ViewModel == null ? false : this.ViewModel.IsCompleted);
                this.SetLargeRewards(this.ViewModel == null ? null : this.ViewModel.LargeRewards);
                this.SetSmallRewards(this.ViewModel == null ? null : this.ViewModel.SmallRewards);
            }
        }
        
        /// <summary>
        /// The first footer button serves as Complete, so _footerButtons must hold at least one
        /// entry.
        /// </summary>
        CommonButton CompleteButton { get { return this._footerButtons[0]; } }
        
        protected override void StartInternal()
        {
            this.OnStart();
            this._rewardHeaderText.text = ScriptLocalization.TermDefinition_Common.Reward;
            this.CompleteButton.Label = ScriptLocalization.TermDefinition_QuestDetailDialog.Complete;
            this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            this.CompleteButton.Sound = SoundEffectNames.Ok;
            this._closeButton.Sound = SoundEffectNames.Cancel;
            // Complete closes with the result true; the close button calls Close without a result.
            this.Disposables.Add(this.CompleteButton.Click.Subscribe(_ => this.Close(true)));
            this.Disposables.Add(this._closeButton.Click.Subscribe(() => this.Close()));
        }
        
        void SetName(string value)
        {
            this._titleText.text = value; 
        }
        
        void SetQuestType(QuestType value)
        {
            // The icon load is started and not awaited, so the image may change after the dialog
            // shows; the quest type is passed as its integer value.
            this._typeIconImage.SetQuestIconAsync(this.GetAssetManager(), (int)value).FireAndForget();
        }
        
        void SetDescription(string value)
        {
            this._descriptionText.text = value; 
        }
        
        void SetLargeRewards(RewardPlan[] value)
        {
            // Hides the list when there are no large rewards; value must be non-null, since Any is
            // called on it.
            this._largeContentListView.gameObject.SetActive(value.Any());
            this._largeContentListView.DataContext = value;
        }
        
        void SetSmallRewards(IndexedRewardContentModel[] value)
        {
            // Same rule for small rewards: hidden when empty, and a null array throws.
            this._smallContentListView.gameObject.SetActive(value.Any());
            this._smallContentListView.DataContext = value; 
        }
        
        void SetIsCompleted(bool value)
        {
            // An uncompleted quest leaves Complete visible but not clickable, so the true result
            // can only come from a completed quest.
            this.CompleteButton.Interactable = value;
        }
    }
}
