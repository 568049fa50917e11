/*
 * Shows the rewards of charge-coin shop items from a ChargeCoinShopRewardDialogModel, in one of
 * four display modes. StartInternal calls OnStart, which draws the model's values right away and
 * again whenever the data context or one of its properties changes; it then sets the fixed labels
 * and the close button. SetBindingThis applies each mode's headers, sound and attention text, and
 * only Preview wires the previous and next buttons. Those buttons keep the step index here and
 * pass it to the model's IndexChange, whose property changes come back through
 * SourcePropertyChangedEvent to the Set methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopRewardDialogModel))]
    public class ChargeCoinShopRewardDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField] Text _titleText;
        /// <summary>
        /// Indexed 0, 1 and 2 below, so it needs at least three entries: entries 0 and 1 are set
        /// per mode in SetBindingThis, and entry 2 in StartInternal.
        /// </summary>
        [SerializeField] List<Text> _headerTexts;
        [SerializeField] GoldProperty _paidGoldProperty;
        [SerializeField] GoldProperty _freeGoldProperty;
        [SerializeField] Text _attentionText;
        [SerializeField] GameObject _goldGroup;
        [SerializeField] GameObject _rewardGroup;
        [SerializeField] ListView _rewardListView;
        [SerializeField] GameObject _allianceGiftGroup;
        [SerializeField] ListView _allianceGiftListView;
        [SerializeField] ScrollRectManager _scrollRectManager;
        [SerializeField] CommonButton _prevButton;
        [SerializeField] CommonButton _nextButton;
        [SerializeField] CommonButton _closeButton;

        /// <summary>
        /// Position in ViewModel.Items for Preview paging. It starts at 0, matching the
        /// IndexChange(0) made by the model's item constructor, and only ChangeStep moves it.
        /// </summary>
        int _stepIndex;

        Type IDataContextType.DataContextType => typeof(ChargeCoinShopRewardDialogModel);

        public ChargeCoinShopRewardDialogModel ViewModel => (ChargeCoinShopRewardDialogModel) DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A null data context is skipped, so the view keeps what it last showed.
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetRewards(ViewModel?.Rewards);
                SetAllianceGifts(ViewModel?.AllianceGifts);
                SetFreeGold(ViewModel?.FreeGold);
                SetPaidGold(ViewModel?.PaidGold ?? 0);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // The case labels match the names the model gives its PropertyChangedEventArgs, so
                // each changed property redraws only its own part; any other name is ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Title):
                        SetTitle(ViewModel?.Title);
                        break;
                    case nameof(ViewModel.Rewards):
                        SetRewards(ViewModel?.Rewards);
                        break;
                    case nameof(ViewModel.AllianceGifts):
                        SetAllianceGifts(ViewModel?.AllianceGifts);
                        break;
                    case nameof(ViewModel.FreeGold):
                        SetFreeGold(ViewModel?.FreeGold);
                        break;
                    case nameof(ViewModel.PaidGold):
                        SetPaidGold(ViewModel?.PaidGold ?? 0);
                        break;
                }
            });

            // Draws a model that is already set when OnStart runs, without waiting for
            // DataContextChanged.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetRewards(ViewModel?.Rewards);
                SetAllianceGifts(ViewModel?.AllianceGifts);
                SetFreeGold(ViewModel?.FreeGold);
                SetPaidGold(ViewModel?.PaidGold ?? 0);
            }
        }

        protected override void StartInternal()
        {
            // OnStart runs before the fixed labels below. The labels only touch header 2, the gold
            // labels and the buttons, none of which the mode code sets.
            OnStart();

            _headerTexts[2].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.AllianceGift;
            _paidGoldProperty.Label.text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.PaidGold;
            _freeGoldProperty.Label.text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.FreeGold;
            _prevButton.Label = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.PreviousStep;
            _nextButton.Label = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.NextStep;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // Close needs no model, so it is subscribed once here rather than per data context in
            // SetBindingThis.
            Disposables.Add(_closeButton.Click.Subscribe(() =>
            {
                Close();
            }));
        }

        void SetBindingThis(ChargeCoinShopRewardDialogModel value)
        {
            // Each mode sets its own headers and turns on the groups it needs. Exchange leaves
            // _goldGroup and header 0 untouched.
            switch (value.Mode)
            {
                case ChargeCoinShopRewardDialogModel.DisplayMode.Preview:
                    // The handlers capture this model, so paging acts on the model that was bound
                    // when the subscriptions were made.
                    DataContextDisposables.Add(_nextButton.Click.Subscribe(() =>
                    {
                        ChangeStep(value, 1);
                    }));
                    DataContextDisposables.Add(_prevButton.Click.Subscribe(() =>
                    {
                        ChangeStep(value, -1);
                    }));
                    // Only Preview sets the paging buttons' visibility; the other modes leave the
                    // buttons as they are.
                    SetButtonActive(value);
                    _goldGroup.SetActive(true);
                    _headerTexts[0].text = ParameterCode.ChargeCoin.Format();
                    _headerTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.IncludedItem;
                    break;
                case ChargeCoinShopRewardDialogModel.DisplayMode.Purchase:
                    // Purchase and Exchange play the rare-item sound when the model is bound.
                    this.Play(SoundEffectNames.GetItemRare);
                    _goldGroup.SetActive(true);
                    _headerTexts[0].text = ParameterCode.ChargeCoin.Format();
                    _headerTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.IncludedItem;
                    break;
                case ChargeCoinShopRewardDialogModel.DisplayMode.Exchange:
                    this.Play(SoundEffectNames.GetItemRare);
                    _headerTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.IncludedItem;
                    _attentionText.gameObject.SetActive(true);
                    _attentionText.text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.AttentionOfExchangedRewards;
                    break;
                case ChargeCoinShopRewardDialogModel.DisplayMode.ExcludedRewardsOfExchange:
                    _goldGroup.SetActive(true);
                    _headerTexts[0].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.ExcludedGold;
                    _headerTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.ExcludedReward;
                    _attentionText.gameObject.SetActive(true);
                    _attentionText.text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.AttentionOfExchanging;
                    break;
            }
        }

        void ChangeStep(ChargeCoinShopRewardDialogModel value, int addIndex)
        {
            // The scroll call comes before the range check, so it runs even when the step does not
            // change.
            _scrollRectManager.SetVerticalNormalizedPosition(null);
            var index = _stepIndex + addIndex;
            // Example: with 3 items at step 2, next gives 3, which is not below Length 3, so
            // nothing changes. Prev from step 0 gives -1 and is dropped the same way.
            if (index < 0 || index >= value.Items.Length) return;
            _stepIndex = index;
            // IndexChange updates the model's properties. The SourcePropertyChangedEvent handler
            // in OnStart turns their change notices into calls to the Set methods.
            value.IndexChange(_stepIndex);
            SetButtonInteractable(value);
        }

        void SetButtonActive(ChargeCoinShopRewardDialogModel value)
        {
            // Paging shows only for two or more items; with one item or none, both buttons are
            // hidden.
            if (value.Items.Length > 1)
            {
                _prevButton.gameObject.SetActive(true);
                _nextButton.gameObject.SetActive(true);
                SetButtonInteractable(value);
            }
            else
            {
                _prevButton.gameObject.SetActive(false);
                _nextButton.gameObject.SetActive(false);
            }
        }

        void SetButtonInteractable(ChargeCoinShopRewardDialogModel value)
        {
            // Example: with 3 items, step 0 disables prev, step 1 enables both, and step 2
            // disables next.
            _prevButton.Interactable = _stepIndex > 0;
            _nextButton.Interactable = _stepIndex < value.Items.Length - 1;
        }

        void SetTitle(string value)
        {
            _titleText.text = value;
        }

        void SetPaidGold(int value)
        {
            _paidGoldProperty.Value.text = value.ToSeparateString();
        }

        void SetFreeGold(int? value)
        {
            // Null, zero or negative free gold hides the row and leaves its text as it was.
            var isVisible = value.HasValue && value.Value > 0;
            _freeGoldProperty.Group.SetActive(isVisible);
            if (isVisible) _freeGoldProperty.Value.text = value.Value.ToSeparateString();
        }

        void SetRewards(RewardPlan[] value)
        {
            // EmptyIfNull makes a null array count as empty, which hides the group; the list view
            // still receives the value as given.
            _rewardGroup.SetActive(value.EmptyIfNull().Any());
            _rewardListView.DataContext = value;
        }

        void SetAllianceGifts(RewardPlan[] value)
        {
            // Same rule as the rewards: null or empty hides the alliance gift group.
            _allianceGiftGroup.SetActive(value.EmptyIfNull().Any());
            _allianceGiftListView.DataContext = value;
        }

        /// <summary>
        /// Groups the row, its label and its value text of one gold line into a single inspector
        /// field. Label is filled once in StartInternal, and Value is filled on each change.
        /// </summary>
        [Serializable]
        struct GoldProperty
        {
            [SerializeField] GameObject _group;
            [SerializeField] Text _label;
            [SerializeField] Text _value;

            public GameObject Group
            {
                get => _group;
                set => _group = value;
            }

            public Text Label
            {
                get => _label;
                set => _label = value;
            }

            public Text Value
            {
                get => _value;
                set => _value = value;
            }
        }
    }
}
