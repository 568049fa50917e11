/*
 * Wraps a PushNotificationSetting for one notification row. EnableMode reads and writes the stored
 * setting directly. The label is picked once from the category by a switch. The mode at
 * construction is kept so that IsChanged can report whether the row was edited.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;
using GeneratedCommon.Data;
using I2.Loc;

using TimeSpan = System.TimeSpan;

namespace Belsavio.Pages.Others
{
    public class OthersPushNotificationSettingContentModel : BindableBase
    {
        private PushNotificationSetting _setting;
        public OthersPushNotificationSettingContentModel(PushNotificationSetting setting)
        {
            _setting = setting;
            // The starting mode is captured before any edit. For example, a row built with AnyTime
            // and then set to Off reports IsChanged true; setting it back to AnyTime makes
            // IsChanged false again.
            _originalEnableMode = setting.EnableMode;
            // Label is set only here, so a language switch after construction does not change an
            // existing row's text.
            this.Label = this.GetCategoryTypeString(setting.Type);
        }

        public string Label { get; private set; }
        /// <summary>
        /// The setter raises no change notification, so a bound view is not told about changes made
        /// through this property.
        /// </summary>
        public PushNotificationEnabledMode EnableMode
        {
            get
            {
                return _setting.EnableMode;
            }
            set
            {
                _setting.EnableMode = value;
            }
        }

        /// <summary>
        /// Maps each listed category to its localized term. Any other category returns an empty
        /// string, which leaves the row label blank.
        /// </summary>
        private string GetCategoryTypeString(PushNotificationCategoryType type)
        {
            switch (type)
            {
                case PushNotificationCategoryType.AttackToPlayer:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenUnderAttack;
                case PushNotificationCategoryType.Boost:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenBoostEffectIsAboutToExpire;
                case PushNotificationCategoryType.Building:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedBuildingOrCompletedResearch;
                case PushNotificationCategoryType.Collect:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedGathering;
                case PushNotificationCategoryType.Craft:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedCreatingOrEnhancingEquipment;
                case PushNotificationCategoryType.Mail:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReceivedMail;
                case PushNotificationCategoryType.RallyAttackPromotion:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceMemberCarryingOutRallyAttack;
                case PushNotificationCategoryType.RallyAttackToAllianceMembers:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceMemberUnderRallyAttack;
                case PushNotificationCategoryType.RallyAttackToPlayer:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenYouAreUnderRallyAttack;
                case PushNotificationCategoryType.RankingEvent:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenRankingEventStarted;
                case PushNotificationCategoryType.Reinforcement:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReinforcementWasSent;
                case PushNotificationCategoryType.Scout:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAboutToBeScouted;
                case PushNotificationCategoryType.SoldierCreation:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedTrainingOrHealingSoldierBuildOrRepairDefensiveWeapon;
                case PushNotificationCategoryType.CityBonusSneaker:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenBonusSneakerBroughtGorgeousPresent;
                case PushNotificationCategoryType.Administration:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReceivedInfomationOfAdministration;
                case PushNotificationCategoryType.AllianceBoost:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceBoostWasUsed;
                case PushNotificationCategoryType.Expedition:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedExpedition;
                case PushNotificationCategoryType.ReadyExpedition:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReadyToExpedition;
                default:
                    return string.Empty;
            }
        }       

        /// <summary>
        /// Readonly, so the baseline for IsChanged stays fixed for the life of the wrapper.
        /// </summary>
        private readonly PushNotificationEnabledMode _originalEnableMode;

        /// <summary>The wrapped setting.</summary>
        public PushNotificationSetting Setting => _setting;

        /// <summary>Whether the mode differs from the one the setting had when wrapped.</summary>
        public bool IsChanged => EnableMode != _originalEnableMode;
    }
}
