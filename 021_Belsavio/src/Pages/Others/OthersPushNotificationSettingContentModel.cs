using System;
using Belsavio.DataModels;
using Belsavio.Models;
using GeneratedCommon.Data;
using I2.Loc;

using TimeSpan = System.TimeSpan;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// Wraps one PushNotificationSetting; EnableMode reads and writes the setting directly, so
    /// edits reach the caller's object.
    /// </summary>
    public class OthersPushNotificationSettingContentModel : BindableBase
    {
        private PushNotificationSetting _setting;
        public OthersPushNotificationSettingContentModel(PushNotificationSetting setting)
        {
            _setting = setting;
            this.Label = this.GetCategoryTypeString(setting.Type);
        }

        public string Label { get; private set; }
        public PushNotificationEnabledMode EnableMode
        {
            get
            {
                return _setting.EnableMode;
            }
            // Raises no change event, so views bound to the same model are not told of the new
            // mode.
            set
            {
                _setting.EnableMode = value;
            }
        }

        /// <summary>
        /// A category with no case here gets an empty label instead of an error, so new categories
        /// show blank until a case is added.
        /// </summary>
        private string GetCategoryTypeString(PushNotificationCategoryType type)
        {
            switch (type)
            {
                case PushNotificationCategoryType.UnderAttack:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenUnderAttack;
                case PushNotificationCategoryType.BoostEffectAboutToExpire:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenBoostEffectIsAboutToExpire;
                case PushNotificationCategoryType.CompletedBuildingOrResearch:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedBuildingOrCompletedResearch;
                case PushNotificationCategoryType.CompletedGathering:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedGathering;
                case PushNotificationCategoryType.CompletedEquipment:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedCreatingOrEnhancingEquipment;
                case PushNotificationCategoryType.ReceivedMail:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReceivedMail;
                case PushNotificationCategoryType.AllianceMemberCarryingOutRallyAttack:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceMemberCarryingOutRallyAttack;
                case PushNotificationCategoryType.AllianceMemberUnderRallyAttack:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceMemberUnderRallyAttack;
                case PushNotificationCategoryType.UnderRallyAttack:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenYouAreUnderRallyAttack;
                case PushNotificationCategoryType.RankingeventStarted:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenRankingEventStarted;
                case PushNotificationCategoryType.ReinForcementsSent:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReinforcementWasSent;
                case PushNotificationCategoryType.AbouttoBeScouted:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAboutToBeScouted;
                case PushNotificationCategoryType.JobsThatRequireWaiting:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedTrainingOrHealingSoldierBuildOrRepairDefensiveWeapon;
                case PushNotificationCategoryType.BonusSneakerReady:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenBonusSneakerBroughtGorgeousPresent;
                case PushNotificationCategoryType.AdministrationInfo:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReceivedInfomationOfAdministration;
                case PushNotificationCategoryType.AllianceBoostUsed:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenAllianceBoostWasUsed;
                case PushNotificationCategoryType.CompletedExpedition:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenCompletedExpedition;
                case PushNotificationCategoryType.ReadyToExpedition:
                    return ScriptLocalization.TermDefinition_OthersPushNotificationSettingContentModel.WhenReadyToExpedition;
                default:
                    return string.Empty;
            }
        }       
    }
}
