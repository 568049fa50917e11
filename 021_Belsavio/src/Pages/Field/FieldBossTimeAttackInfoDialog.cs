/*
 * Shows a field boss time attack dialog bound to a FieldBossTimeAttackInfoDialogModel.
 * StartInternal wires the bindings through OnStart, then sets the fixed victory-count labels and
 * the close button. OnStart pushes model values into the widgets once for a model already bound,
 * again on each new data context, and per property when the model raises a change whose name
 * matches a switch case. The title comes from the model's event name rather than a fixed label,
 * and SetTimeAttackInfo switches the info section between alliance and player content.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using Belsavio.Views.Alliance;
using Belsavio.Common.Profile;
using I2.Loc;
using WelneLio;
using WelneLio.Common;
using WelneLio.Inventories;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldBossTimeAttackInfoDialogModel))]
    public class FieldBossTimeAttackInfoDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Widget references assigned in the Unity inspector; _titleText, the current-value text,
        /// info texts, thumbnail, name and slider are written from model data, the other texts get
        /// fixed localized strings.
        /// </summary>
        [SerializeField] Text _titleText;
        [SerializeField] Text _victoryCountHeaderText;
        [SerializeField] Text _victoryCountDescriptionText;
        [SerializeField] Text _victoryCountCurrentLabelText;
        [SerializeField] Text _victoryCountCurrentValueText;
        [SerializeField] Text _infoHeaderText;
        [SerializeField] Text _infoDescriptionText;
        [SerializeField] ContentControl _summonerThumbnailContent;
        [SerializeField] Text _summonerNameText;
        [SerializeField] Slider _reminderSlider;
        [SerializeField] Text _reminderSliderText;
        [SerializeField] CommonButton _closeButton;

        Type IDataContextType.DataContextType { get { return typeof(FieldBossTimeAttackInfoDialogModel); } }
        /// <summary>
        /// Direct cast of DataContext: null while nothing is bound, an InvalidCastException for a
        /// model of another type.
        /// </summary>
        public FieldBossTimeAttackInfoDialogModel ViewModel { get { return (FieldBossTimeAttackInfoDialogModel)DataContext; } }

        void OnStart()
        {
            // A replaced data context refreshes every widget from the new model; a null context
            // returns early and keeps the previous values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                SetTimeAttackInfo(ViewModel == null ? null : ViewModel.TimeAttackInfo);
                SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                SetEventName(ViewModel == null ? null : ViewModel.EventName);
                SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
            });
            // The case strings must match the model's property names; "RemainderTimeProgress" is
            // raised by name from the model's interval update rather than by a setter.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "SummonBonusMemberCount":
                            SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                            break;
                        case "TimeAttackInfo":
                            SetTimeAttackInfo(ViewModel == null ? null : ViewModel.TimeAttackInfo);
                            break;
                        case "RemainderTimeText":
                            SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                            break;
                        case "EventName":
                            SetEventName(ViewModel == null ? null : ViewModel.EventName);
                            break;
                        case "RemainderTimeProgress":
                            SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
                            break;
                    }
                });
            // Pushes the current values of a model already bound when OnStart runs.
            if (ViewModel != null)
            {
                SetSummonBonusMemberCount(ViewModel == null ? null : ViewModel.SummonBonusMemberCount);
                SetTimeAttackInfo(ViewModel == null ? null : ViewModel.TimeAttackInfo);
                SetRemainderTimeText(ViewModel == null ? null : ViewModel.RemainderTimeText);
                SetEventName(ViewModel == null ? null : ViewModel.EventName);
                SetRemainderTimeProgress(ViewModel == null ? 0f : ViewModel.RemainderTimeProgress);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            // Bindings run first; no Set method writes these label fields, so the order does not
            // overwrite them.
            _victoryCountHeaderText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.VictoryCount;
            _victoryCountDescriptionText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.RuleDescription;
            _victoryCountCurrentLabelText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.CurrentVictoryCount;

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close; 
            _closeButton.Sound   = Belsavio.SoundEffectNames.Cancel;
            Disposables.Add(_closeButton.Click.Subscribe(() => Close()));
        }

        /// <summary>
        /// The title shows the model's event name, which is an empty string when no time-attack
        /// ranking event is found; StartInternal sets no title of its own.
        /// </summary>
        void SetEventName(string value)
        {
            _titleText.text = value;
        }

        void SetSummonBonusMemberCount(Fraction<int> value)
        {
            // Plain "top/bottom" text: an Ordinal of 3 over a TotalCount of 10 shows "3/10".
            _victoryCountCurrentValueText.text = $"{value.Top}/{value.Bottom}";
        }

        void SetTimeAttackInfo(FieldDetailFieldBossTimeAttackInfo value)
        {
            // Only the Alliance discriminator takes the alliance branch; every other value is
            // treated as a player entry and cast to FieldDetailFieldBossTimeAttackInfoPlayer.
            if (value.Discriminator == FieldDetailFieldBossTimeAttackInfoType.Alliance)
            {
                // 얼라이언스
                _infoHeaderText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.Alliance;
                _infoDescriptionText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.AttackOnlyAllianceMemberWithWaitingTime;

                var alliance = ((FieldDetailFieldBossTimeAttackInfoAlliance)value).Alliance;
                // A null alliance is shown as dissolved, with a thumbnail model built from null
                // and false and the localized dissolved-alliance name.
                if (alliance != null)
                {
                    _summonerThumbnailContent.DataContext = new AllianceThumbnailContentModel(alliance, true);
                    _summonerNameText.text = alliance.GetDisplayName();
                }
                else
                {
                    _summonerThumbnailContent.DataContext = new AllianceThumbnailContentModel(null, false);
                    _summonerNameText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.DissolvedAlliance;
                }
            }
            else
            {
                // 개인
                _infoHeaderText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.Player;
                _infoDescriptionText.text = ScriptLocalization.TermDefinition_FieldBossTimeAttackInfoDialog.PersonalTimeAttackEventDescription; 

                var user = ((FieldDetailFieldBossTimeAttackInfoPlayer)value).User;
                // The player thumbnail uses the same alliance-button menu mode as the summoner
                // dialog.
                _summonerThumbnailContent.DataContext = new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
                _summonerNameText.text = user.GetDisplayName();
            }
        }

        void SetRemainderTimeText(string value)
        {
            // Receives the countdown to the event start, or the being-held text once it has begun.
            _reminderSliderText.text = value;
        }
        void SetRemainderTimeProgress(float value)
        {
            // Receives RemainderTimeProgress, recomputed from server time on each read and
            // announced every second by the model.
            _reminderSlider.value = value;
        }
    }
}
