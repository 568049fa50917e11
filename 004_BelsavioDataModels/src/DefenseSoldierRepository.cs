/*
 * Specializes the soldier repository for defense units. The filter admits only masters carrying
 * the Defense bit. The parameter-code overrides point the base class's creation, healing and
 * capacity lookups at the defense parameters.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public class DefenseSoldierRepository :SoldierRepositoryBase {
		internal DefenseSoldierRepository(SyncRepository parent) : base(parent) { }
		/// <summary>
		/// A bit test, so a master whose type combines Defense with other flags still passes.
		/// </summary>
		protected override bool Filter(SoldierMaster master) { return (master.Type & SoldierType.Defense) != 0; }
		protected override ParameterCode SoldierCreationCost { get {return ParameterCode.DefenseSoldierCreationCost;} }
		protected override ParameterCode SoldierCreationSpeed { get {return ParameterCode.DefenseSoldierCreationSpeed;} }
		protected override ParameterCode SoldierHealingSpeed { get {return ParameterCode.DefenseSoldierRepairingSpeed;} }
		protected override ParameterCode SoldierCapacity { get {return ParameterCode.DefenseSoldierCapacity;} }
		protected override ParameterCode SoldierCreationCapacity { get {return ParameterCode.DefenseSoldierCreationCapacity;} }
		protected override ParameterCode SoldierHealingCapacity { get {return ParameterCode.DefenseSoldierRepairingCapacity;} }

		public override IEnumerable<Soldier> GetTotalSoldiers(bool includeCreationOrWoundedOrHealing = false) {
			// With the flag set, this also counts soldiers from both wounded inventories, soldiers
			// in healing jobs, and soldiers still in creation jobs.
			return includeCreationOrWoundedOrHealing ? Soldiers.Items.Concat(GetWoundedSoldiers(true, WoundedSoldiersAggregationTarget.Any)).Concat(GetCreatingSoldiers( )) : Soldiers.Items;
		}
	}
}
