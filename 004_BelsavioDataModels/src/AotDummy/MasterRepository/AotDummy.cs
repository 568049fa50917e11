/*
 * Builds one empty Dictionary<int, T> for each listed master type and passes it to a method that
 * does nothing. The only effect of calling Dummy is that each closed generic dictionary type is
 * named in compiled code. Ahead-of-time compilers generate code only for generic instantiations
 * they can see statically, so naming the types here lets those dictionaries exist without runtime
 * code generation. A new master type needs its own line in this list to get the same treatment.
 */
using System.Collections.Generic;
using WelneLio;
using WelneLio.Inventories;

using Belsavio;
using Belsavio.DataModels;

namespace AotDummy.MasterRepository
{
    public class AotDummy
    {
        public static void Dummy()
        {
            // Each dictionary is created and dropped at once, and nothing reads it, so only the
            // constructed type matters.
            Dummy(new Dictionary<int, Belsavio.DataModels.UniversalAllianceMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.AllianceMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.VipRankMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.SmallMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.BuildingMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.CityPlaceMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.ConsumableMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.LoginBonusMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.EquipmentMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.EnhancerMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.MaterialMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.SoldierMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.ValiantMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.FirstSituationMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.TerrainMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.WorldAbilityMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.CityWalkerMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.HelpMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.HelpGroupMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.InstanceAbilityRedrawRecipeMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.EquipmentRecipeMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.EquipmentSeriesMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.TreasureBoxMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.AllianceGiftMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.FieldBossMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.FieldResourceMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.LotteryRewardDisplayMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.DramaMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.EffectiveTitleMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.HintMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.AllianceMissionMaster>());
            Dummy(new Dictionary<int, Belsavio.DataModels.ValiantTemplateGradeAbilityMaster>());
        }

        /// <summary>
        /// Taking object lets every dictionary pass through one non-generic method, so the calls
        /// add no further generic instantiations of their own.
        /// </summary>
        private static void Dummy(object x)
        {
        }
    }
}
