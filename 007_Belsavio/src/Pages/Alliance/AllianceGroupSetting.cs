/*
 * Describes how the alliance page should open. Instances come only from static factories, and each
 * factory sets a single intent while leaving the other properties null or false.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceGroupSetting
    {
        private AllianceGroupSetting() { }

        public int? AllianceId { get; private set; }
        public int? WorldId { get; private set; }
        public bool RequiredFieldBossHelp { get; private set; }
        public bool RequiredAllianceMission { get; private set; }

        public static AllianceGroupSetting ToMyAllianceProfile() => ToAllianceProfile((int?)null);
        public static AllianceGroupSetting ToAllianceProfile(int? allianceId) => new AllianceGroupSetting() { AllianceId = allianceId };
        /// <summary>
        /// A user without an alliance summary yields a null AllianceId, the same value
        /// ToMyAllianceProfile gives. The two results differ only in that WorldId is set here.
        /// </summary>
        public static AllianceGroupSetting ToAllianceProfile(IUser user) => new AllianceGroupSetting() { WorldId = user.PresentWorldId, AllianceId = user.AllianceSummary?.Id };
        public static AllianceGroupSetting ToAllianceFieldBossHelpRequest() => new AllianceGroupSetting() { RequiredFieldBossHelp = true };
        public static AllianceGroupSetting ToAllianceMissionRequest() => new AllianceGroupSetting() { RequiredAllianceMission = true };
    }
}
