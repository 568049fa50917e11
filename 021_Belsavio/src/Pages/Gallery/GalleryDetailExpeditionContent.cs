/*
 * Shows the gallery details of one expedition destination, read from a
 * GalleryDetailExpeditionContentModel. It displays the destination icon, grade and description,
 * the number of expeditions run, the reward list, the ability differences and the alliance gifts.
 * Start fills the localized headers and hooks data-context and property-change events. Each event
 * routes to a setter that either assigns text or hands an array to a ListView. The reward list can
 * arrive after binding, through a change notification raised once the model's PreloadAsync
 * succeeds. The other values are read when a context is bound or already present at start.
 */
using System;
using Belsavio.Pages.Expedition;
using WelneLio;
using WelneLio.UI.Controls;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio.ComponentModel;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryDetailExpeditionContentModel))]
    public class GalleryDetailExpeditionContent : CommonView, IDataContextType
    {
        #region Fields

        [SerializeField]
        private ExpeditionDestinationIconContent _iconContent;
        [SerializeField]
        private Text _gradeText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Text _countLabelText;
        [SerializeField]
        private Text _countValueText;
        [SerializeField]
        private Text _rewardHeaderText;
        [SerializeField]
        private ListView _rewardListView;
        [SerializeField]
        private Text _abilityHeaderText;
        [SerializeField]
        private GameObject _abilitySubHeaderGroup;
        [SerializeField]
        private Text[] _abilitySubHeaderTexts;
        [SerializeField]
        private Text _abilityListText;
        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private Text _allianceGiftHeaderText;
        [SerializeField]
        private Text _allianceGiftDescriptionText;
        [SerializeField]
        private ListView _allianceGiftListView;

        #endregion
        
        #region IDataContextType
        
        System.Type IDataContextType.DataContextType => typeof(GalleryDetailExpeditionContentModel);

        public GalleryDetailExpeditionContentModel ViewModel => (GalleryDetailExpeditionContentModel)DataContext;
        #endregion IDataContextType

        #region BindableBase

        /// <summary>
        /// A new context refreshes every section, and a property change refreshes only the section
        /// it names. The final block shows a model that was assigned before start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    SetExpeditionRewardContents(ViewModel?.ExpeditionRewardContents);
                    SetMaster(ViewModel?.Master);
                    // Because of ?., the result is int?, and ?? 0 turns it back into the int the
                    // setter takes. ViewModel was checked just above, so the model's own count is
                    // used.
                    SetExpeditionCount(ViewModel?.ExpeditionCount ?? 0);

                    SetAbilityContentModels(ViewModel?.AbilityContentModels);
                    SetAllianceGifts(ViewModel?.AllianceGifts);
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(GalleryDetailExpeditionContentModel.ExpeditionRewardContents):
                            SetExpeditionRewardContents(ViewModel?.ExpeditionRewardContents);
                            break;
                        case nameof(GalleryDetailExpeditionContentModel.Title):
                            
                            break;
                        case nameof(GalleryDetailExpeditionContentModel.Master):
                            SetMaster(ViewModel?.Master);
                            break;
                        case nameof(GalleryDetailExpeditionContentModel.ExpeditionCount):
                            SetExpeditionCount(ViewModel?.ExpeditionCount ?? 0);
                            break;
                        case nameof(GalleryDetailExpeditionContentModel.AbilityContentModels):
                            SetAbilityContentModels(ViewModel?.AbilityContentModels);
                            break;
                        case nameof(GalleryDetailExpeditionContentModel.AllianceGifts):
                            SetAllianceGifts(ViewModel?.AllianceGifts);
                            break;
                    }
                });

            if (ViewModel != null)
            {
                SetExpeditionRewardContents(ViewModel?.ExpeditionRewardContents);
                SetMaster(ViewModel?.Master);
                SetExpeditionCount(ViewModel?.ExpeditionCount ?? 0);

                SetAbilityContentModels(ViewModel?.AbilityContentModels);
                SetAllianceGifts(ViewModel?.AllianceGifts);
            }
        }
        #endregion
        
        #region CommonView

        protected override void StartInternal()
        {
            base.StartInternal();
            
            OnStart();
            _countLabelText.text = ScriptLocalization.TermDefinition_GalleryDetailExpeditionContent.ExpeditionCount;
            _rewardHeaderText.text = ScriptLocalization.TermDefinition_GalleryDetailExpeditionContent.RewardHeader;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.ExpeditionAbilityHeader;
            // The sub-header array must hold at least two Text entries in the inspector. Index 0
            // gets the collection-count label and index 1 gets the details label.
            _abilitySubHeaderTexts[0].text = ScriptLocalization.TermDefinition_ExpeditionCommon.CollectionCount;
            _abilitySubHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.Details;
            // This None text is the placeholder that SetAbilityContentModels shows when there are
            // no abilities.
            _abilityListText.text = ScriptLocalization.TermDefinition_Common.None;
            
            _allianceGiftHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGift;
            _allianceGiftDescriptionText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGiftDescription;
        }

        #endregion

        #region Setter

        /// <summary>
        /// Members of value are read directly, so the model's Master must be set. The icon gets a
        /// new ExpeditionDestinationIconContentModel on every call.
        /// </summary>
        private void SetMaster(ExpeditionDestinationMaster value)
        {
            _iconContent.DataContext = new ExpeditionDestinationIconContentModel(value);
            _gradeText.text = value.DisplayGrade.ToString();
            _descriptionText.text = value.Description;
        }
        
        private void SetExpeditionCount(int value)
        {
            _countValueText.text = value.ToSeparateString();
        }

        private void SetExpeditionRewardContents(ExpeditionRewardThumbnailContentModel[] value)
        {
            _rewardListView.DataContext = value;
        }
        
        /// <summary>
        /// Exactly one of two things is visible: the sub-header row or the None text. With, say, 4
        /// entries the sub-headers show and None hides. With zero entries, or null through
        /// EmptyIfNull, the reverse happens. The list view gets the array unchanged in both cases.
        /// </summary>
        private void SetAbilityContentModels(ExpeditionAbilityListContentModel[] value)
        {
            _abilitySubHeaderGroup.SetActive(value.EmptyIfNull().Any());
            _abilityListText.gameObject.SetActive(!value.EmptyIfNull().Any());
            _abilityListView.DataContext = value;
        }
 
        private void SetAllianceGifts(RewardPlanAllianceGift[] value)
        {
            _allianceGiftListView.DataContext = value;
        }
        #endregion
    }
}
