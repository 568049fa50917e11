/*
 * Adapts a single valiant into an ability learner. It mirrors the valiant's skills into a
 * dictionary inventory and keeps that inventory in step through a subscription to the valiant's
 * changes. The inventory is touched only when the total of all skill grades changes, and a total
 * of zero resets it. Dispose ends the subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public class ValiantAbilityRepository : IValiantAbilityLearner, IDisposable {
		ValiantMaster _master;
		long _totalSkillGrade;
		static readonly IEqualityComparer<AbilityLearning> _abilityLearningEqualityComparer = new AbilityLearningEqualityComparer();
		class AbilityLearningEqualityComparer : IEqualityComparer<AbilityLearning> {
			/// <summary>
			/// Two learnings are treated as equal when their grades match, so the inventory's
			/// update checker skips items whose grade stayed the same.
			/// </summary>
			public bool Equals(AbilityLearning x, AbilityLearning y) => x?.Grade == y?.Grade;
			public int GetHashCode(AbilityLearning obj) => obj.GetHashCode();
		}
		DictionaryInventory<AbilityLearning> _skills;
		IDisposable _subscription;

		public INotifyItemChangedItem<Valiant> Valiant { get; }
		/// <summary>
		/// Yields exactly one repository: the valiant's current item.
		/// </summary>
		IEnumerable<IAbilityRepository> IAbilityLearner.Abilities {
			get {
				yield return Valiant.Item;
			}
		}

		public ValiantAbilityRepository(INotifyItemChangedItem<Valiant> valiant, MasterRepository masters) {
			Valiant = valiant;
			MasterRepository = masters;
			var skills = valiant.Item.Skills;
			// Null skills give a total of 0.
			_totalSkillGrade = skills?.Sum(x => x.Grade) ?? 0;
			_skills = new DictionaryInventory<AbilityLearning>(true);
			_skills.SetUpdateChecker(_abilityLearningEqualityComparer);
			_skills.Change(InventoryItemChangedArg.Reset(skills));
			_subscription = valiant.Changed.Subscribe(UpdateSkills);
			_master = valiant.Item.Master;
		}

		void UpdateSkills(IInventoryItemChangedArg<Valiant> arg) {
			var v = Valiant.Item;
			if (v == null) return;
			var skills = v.Skills;
			var grade = skills?.Sum(x => x.Grade) ?? 0;
			// The grade total is compared as the sign of change. An edit that keeps the total,
			// such as grades 2 and 1 becoming 1 and 2, returns here without updating the
			// inventory.
			if (_totalSkillGrade == grade) return;
			_totalSkillGrade = grade;
			// A total of zero means every skill is back at grade 0, so the inventory is reset
			// rather than updated item by item.
			var isReset = _totalSkillGrade == 0;
			if (isReset) _skills.Reset(v.Skills);
			else _skills.Change(v.Skills.Select(x => InventoryItemChangedArg.Update(x)).Cast<IInventoryItemChangedArg<AbilityLearning>>(), true)?.Dispose();
		}

		public IndexedDictionary Abilities => Valiant.Item.Abilities;
		public INotifyItemChangedInventory<AbilityLearning> Learnings => _skills;

		public MasterRepository MasterRepository { get; }

		public IEnumerable<AbilityTreeMaster> Trees => _master.Ability.Trees;

		IObservable<Null> IAbilityLearner.AbilityChanged => Valiant.Changed.Select(_ => (Null)null);

		void IDisposable.Dispose() {
			_subscription.Dispose();
		}
	}

	/// <summary>
	/// Pairs a valiant id with that valiant's available skill points for one tree.
	/// </summary>
	public class ValiantAvailablePoint {
		public int ValiantId { get; }
		public int Point { get; }

		public ValiantAvailablePoint(int valiantId, int point) {
			ValiantId = valiantId;
			Point = point;
		}
	}

}
