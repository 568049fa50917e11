/*
 * Shows a field boss summoner's details in a dialog and keeps them in step with a bound
 * FieldBossSummonerInfoDialogModel. StartInternal first wires the bindings through OnStart, then
 * fills the fixed localized labels and the close button. OnStart pushes model values into the
 * widgets in three ways: once for a model already bound at that point, again whenever a new data
 * context arrives, and per property when the model raises a change whose name matches a switch
 * case. Each Set method writes one model value into its widgets, starting alliance and rank icon
 * loads through the asset manager without awaiting them.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using WelneLio.UI.Controls;
using Belsavio.Common.Profile;
using Belsavio.ResourceModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.User;
using Belsavio.Views.Alliance;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldBossSummonerInfoDialogModel))]
    public class FieldBossSummonerInfoDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Widget references assigned in the Unity inspector. The Label, Header and Description
        /// texts get fixed localized strings in StartInternal, while the Value texts, images,
        /// slider and thumbnail are written by the Set methods from model data.
        /// </summary>
        [SerializeField] Text _titleText;
        [SerializeField] Text _rewardHeaderText;
        [SerializeField] Text _rewardDescriptionText;
        [SerializeField] Text _attackerMaxLabelText;
        [SerializeField] Text _attackerMaxValueText;
        [SerializeField] Text _attackerCurrentLabelText;
        [SerializeField] Text _attackerCurrentValueText;
        [SerializeField] Text _allianceHeaderText;
        [SerializeField] Text _allianceDescriptionText;
        [SerializeField] Image _allianceSymbolImage;
        [SerializeField] Text _allianceSymbolUnknownText;
        [SerializeField] Text _allianceNameText;
        [SerializeField] Slider _allianceReminderSlider;
        [SerializeField] Text _allianceReminderSliderText;
        [SerializeField] Text _summonerHeaderText;
        [SerializeField] ContentControl _summonerThumbnailContentControl;
        [SerializeField] Image _summonerRankIconImage;
        [SerializeField] Image _summonerAssignmentIconImage;
        [SerializeField] Text _summonerNameText;
        [SerializeField] CommonButton _closeButton;

        /// <summary>
        /// Reports the model type this view expects, matching the DataContextType attribute on the
        /// class.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(FieldBossSummonerInfoDialogModel); } }

        /// <summary>
        /// Direct cast of DataContext, so it is null while nothing is bound and throws an
        /// InvalidCastException if a model of another type is bound.
        /// </summary>
        public FieldBossSummonerInfoDialogModel ViewModel { get { return (FieldBossSummonerInfoDialogModel)DataContext;    } }

        void OnStart()
        {
            // When the data context is replaced, every widget is refreshed from the new model; a
            // null context returns early and leaves the widgets showing their previous values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                SetSummonerAlliance(ViewModel == null ? null : ViewModel.SummonerAlliance);
                SetSummoner(ViewModel == null ? null : ViewModel.Summoner);
                SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
            });
            // Routes model change notifications by property name. The case strings must match the
            // names the model uses, including "RemainderTimeProgress", which the model raises by
            // name each second rather than through a setter; renaming a model property without
            // updating its case stops that widget from refreshing.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "SummonBonusMemberCount":
                            SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                            break;
                        case "SummonerAlliance":
                            SetSummonerAlliance(ViewModel == null ? null : ViewModel.SummonerAlliance);
                            break;
                        case "Summoner":
                            SetSummoner(ViewModel == null ? null : ViewModel.Summoner);
                            break;
                        case "RemainderTimeText":
                            SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                            break;
                        case "RemainderTimeProgress":
                            SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
                            break;
                    }
                });
            // Pushes the current values of a model that is already bound when OnStart runs.
            if (ViewModel != null)
            {
                SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                SetSummonerAlliance(ViewModel == null ? null : ViewModel.SummonerAlliance);
                SetSummoner(ViewModel == null ? null : ViewModel.Summoner);
                SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
            }
        }

        protected override void StartInternal()
        {
            // Bindings are set up before the static labels; none of the Set methods write the
            // label fields below, so the two parts do not overwrite each other.
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.SummonerInformation;
            _rewardHeaderText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.SumonnerReward;
            _rewardDescriptionText.text =
                ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.ReceiveRewardAfterKillBossUpgradeRewardByAttackedAllianceMember;
            _attackerMaxLabelText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.RequiredQuantityOfMembersToReceiveMaxReward;
            _attackerCurrentLabelText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.QuantityOfAttackedMembersNow;
            _allianceHeaderText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.SummonerAlliance;
            _allianceDescriptionText.text =
                ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.SummonerAndAllianceMembersCanAttackEachFixedTime;
            _summonerHeaderText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.Summoner;

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close; 
            _closeButton.Sound = Belsavio.SoundEffectNames.Cancel;
            Disposables.Add(_closeButton.Click.Subscribe(() => { Close(); }));
        }

        /// <summary>
        /// Both numbers use the same localized format: Top, the model's current member count, goes
        /// to the current-value text and Bottom, the maximum bonus member count, to the max-value
        /// text. A fraction of 3 over 5 gives the format applied to 3 and to 5.
        /// </summary>
        void SetSummonBonusMemberCount(Fraction<int> value)
        {
            _attackerCurrentValueText.text = string.Format(ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.QuantityOfMembersFormat, value.Top);
            _attackerMaxValueText.text = string.Format(ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.QuantityOfMembersFormat, value.Bottom);
        }

        /// <summary>
        /// With an alliance, starts loading its symbol and shows its display name. A null alliance
        /// is shown as dissolved: the symbol image is hidden, "?" appears in its place and the name
        /// becomes the localized dissolved-alliance text.
        /// </summary>
        void SetSummonerAlliance(AllianceSummary value)
        {
            if (value != null)
            {
                _allianceSymbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), value.IconImageId, System.Threading.CancellationToken.None);
                _allianceSymbolUnknownText.text = string.Empty;
                _allianceNameText.text = value.GetDisplayName();
            }
            else
            {
                _allianceSymbolImage.gameObject.SetActive(false);
                _allianceSymbolUnknownText.text = "?";
                _allianceNameText.text = ScriptLocalization.TermDefinition_FieldBossSummonerInfoDialog.DissolvedSummonerAlliance;
            }
        }

        void SetRemainderTimeText(string value)
        {
            // Receives the model's countdown text, either the unlock countdown or the
            // anyone-attackable message.
            _allianceReminderSliderText.text = value;
        }

        void SetRemainderTimeProgress(float value)
        {
            // Receives RemainderTimeProgress, which the model recomputes from server time on each
            // read and announces every second.
            _allianceReminderSlider.value = value;
        }

        /// <summary>
        /// Rebuilds the thumbnail model with the alliance-button menu mode, loads the rank icon
        /// only when the summoner has an alliance membership, shows the assignment icon only when
        /// an assignment image id is present and hides it otherwise, then sets the display name.
        /// </summary>
        void SetSummoner(UserOutline value)
        {
            _summonerThumbnailContentControl.DataContext = new UserThumbnailContentModel(value, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            if(value.AllianceMembership != null) _summonerRankIconImage.SetAllianceRankIconAsync(this.GetAssetManager(), value.AllianceMembership.Rank).FireAndForget();
            var assignmentIconId = value.AssignmentImageId;
            _summonerAssignmentIconImage.gameObject.SetActive(assignmentIconId.HasValue);
            if (assignmentIconId.HasValue) _summonerAssignmentIconImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), assignmentIconId.Value).FireAndForget();
            _summonerNameText.text = value.GetDisplayName();
        }
    }
}
