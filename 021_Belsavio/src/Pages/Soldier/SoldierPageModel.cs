/*
 * Two pages share one base. Each passes the base its own repository and creation job from the
 * group's soldier model, and overrides the title, the count label and the capacity parameter code.
 * The group model makes them through GetSoldier and GetSoldierForDefense.
 */
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Soldier
{
    /// <summary>
    /// The troops' page: the offense units, their capacity and their training job.
    /// </summary>
    public class SoldierPageModel : SoldierPageModelBase
    {
        /// <summary>
        /// Internal, so only code in the same assembly, such as the group model's GetSoldier, can
        /// make this page.
        /// </summary>
        internal SoldierPageModel(SoldierGroupModel groupModel)
            : base(groupModel, groupModel.SoldierModel.OffenseSoldierRepository, groupModel.SoldierModel.OffenseSoldierCreationJob)
        {
        }

        public override string Title { get { return ScriptLocalization.TermDefinition_SoldierPage.TrainSoldier; } }

        public override string QuantityLabelText { get { return ScriptLocalization.TermDefinition_Common.SoldierCount; } }

        public override ParameterCode CapacityCode { get { return ParameterCode.SoldierCapacity; } }
    }

    /// <summary>
    /// The defense units' page: the defensive weapons, their capacity and their building job.
    /// </summary>
    public class SoldierForDefensePageModel : SoldierPageModelBase
    {
        internal SoldierForDefensePageModel(SoldierGroupModel groupModel)
            : base(groupModel, groupModel.SoldierModel.DefenseSoldierRepository, groupModel.SoldierModel.DefenseSoldierCreationJob)
        {
        }

        public override string Title { get { return ScriptLocalization.TermDefinition_SoldierForDefensePage.CreateDefensiveWeapon; } }

        public override string QuantityLabelText { get { return ScriptLocalization.TermDefinition_SoldierForDefensePage.WeaponCount; } }

        /// <summary>
        /// Differs from the troop page's SoldierCapacity, so the two pages name separate
        /// capacities.
        /// </summary>
        public override ParameterCode CapacityCode { get { return ParameterCode.DefenseSoldierCapacity; } }
    }
}
