/*
 * Read-only view of ability trees, a learned-ability inventory with change notice, ability
 * repositories and an ability-changed stream.
 */
using WelneLio.Inventories;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels {
	public interface IAbilityLearner {
		MasterRepository MasterRepository { get; }
		IEnumerable<AbilityTreeMaster> Trees { get; }
		INotifyItemChangedInventory<AbilityLearning> Learnings { get; }
		IEnumerable<IAbilityRepository> Abilities { get; }
		IObservable<Null> AbilityChanged { get; }
	}
}
