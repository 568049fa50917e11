/*
 * Holds one crystal castle record: an id, a name, reinforcement slot and capacity, scout and rally
 * attack costs, and guard soldiers. The static constructor registers the seven fields by name and
 * index. The accessor methods address the same fields by the same numbers. The number accessors
 * cover only the five int fields. The two SetRepository methods store a repository and pass it on
 * to the guard soldiers.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class CrystalCastleMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository> {
		/// <summary>
		/// Set only through the SyncRepository SetRepository method; it stays null until that call.
		/// </summary>
		protected SyncRepository _inventories;
		/// <summary>
		/// Set only through the MasterRepository SetRepository method and read through the private
		/// MasterRepository property.
		/// </summary>
		protected MasterRepository _masters;
		public int Id {
			get;
			set;
		}
		public string Name {
			get;
			set;
		}
		public int ReinforcementSlot {
			get;
			set;
		}
		public int ReinforcementCapacity {
			get;
			set;
		}
		public int ScoutCost {
			get;
			set;
		}
		public int RallyAttackCost {
			get;
			set;
		}
		public Belsavio.DataModels.Soldier[] GuardSoldiers {
			get;
			set;
		}
		/// <summary>
		/// The registered factory creates blank instances with this constructor.
		/// </summary>
		public CrystalCastleMaster() {
		}
		public CrystalCastleMaster(
			int id,
			string name,
			int reinforcementSlot,
			int reinforcementCapacity,
			int scoutCost,
			int rallyAttackCost,
			Belsavio.DataModels.Soldier[] guardSoldiers
		) {
			this.Id = id;
			this.Name = name;
			this.ReinforcementSlot = reinforcementSlot;
			this.ReinforcementCapacity = reinforcementCapacity;
			this.ScoutCost = scoutCost;
			this.RallyAttackCost = rallyAttackCost;
			this.GuardSoldiers = guardSoldiers;
		}
		static CrystalCastleMaster() {
			// Field numbers 0 to 6 here must agree with the case labels in every accessor switch
			// below. The name and guard soldier entries pass false as the last argument, while the
			// int entries pass true.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CrystalCastleMaster), new GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(Belsavio.DataModels.CrystalCastleMaster),
				new GeneratedCommon.Reflection.RecordFieldInfo[]{
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"id",
						(int)0,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(string),
						"name",
						(int)1,
						false
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"reinforcement_slot",
						(int)2,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"reinforcement_capacity",
						(int)3,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"scout_cost",
						(int)4,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"rally_attack_cost",
						(int)5,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.Soldier[]),
						"guard_soldiers",
						(int)6,
						false
					)
				},
				(int)-522515877,
				() => new Belsavio.DataModels.CrystalCastleMaster(),
				null
			));
		}
		// C#0003 RecordAccessor
		object GeneratedCommon.Reflection.IRecordAccessor.Get(
			int index
		) {
			// Reference fields such as Name and GuardSoldiers are returned as they are. An index
			// outside 0 to 6 gives null.
			switch (index) {
				case 0:
					return Id;
				case 1:
					return Name;
				case 2:
					return ReinforcementSlot;
				case 3:
					return ReinforcementCapacity;
				case 4:
					return ScoutCost;
				case 5:
					return RallyAttackCost;
				case 6:
					return GuardSoldiers;
				default:
					return null;
			}
		}
		// C#0003 RecordNumberAccessor
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(
			int index
		) {
			// Indices 1 and 6 hold a string and an array, so they have no case and fall through to
			// the default Number, as any unknown index does.
			switch (index) {
				case 0:
					return Id;
				case 2:
					return ReinforcementSlot;
				case 3:
					return ReinforcementCapacity;
				case 4:
					return ScoutCost;
				case 5:
					return RallyAttackCost;
				default:
					return default(GeneratedCommon.Serialization.Number);
			}
		}
		// C#0003 RecordAccessor
		void GeneratedCommon.Reflection.IRecordAccessor.Set(
			int index,
			object value
		) {
			// The int cases unbox and throw on null. The Name and GuardSoldiers casts accept null.
			// Unknown indices are ignored.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 1:
					Name = (string)value;
					break;
				case 2:
					ReinforcementSlot = (int)value;
					break;
				case 3:
					ReinforcementCapacity = (int)value;
					break;
				case 4:
					ScoutCost = (int)value;
					break;
				case 5:
					RallyAttackCost = (int)value;
					break;
				case 6:
					GuardSoldiers = (Belsavio.DataModels.Soldier[])value;
					break;
			}
		}
		// C#0003 RecordNumberAccessor
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(
			int index,
			GeneratedCommon.Serialization.Number value
		) {
			// Only the numeric fields can be set here. Indices 1 and 6, and any unknown index,
			// leave the object unchanged.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 2:
					ReinforcementSlot = (int)value;
					break;
				case 3:
					ReinforcementCapacity = (int)value;
					break;
				case 4:
					ScoutCost = (int)value;
					break;
				case 5:
					RallyAttackCost = (int)value;
					break;
			}
		}
		// C#0003 IIdentifiable
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
			get {
				// Turns the int Id into an Identity through the ToIdentity extension imported
				// above.
				return Id.ToIdentity();
			}
		}
		// C#0003 IDependency
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(
			SyncRepository repository
		) {
			// Stores the repository first, then passes it to the GuardSoldiers array. The null
			// check skips the array when none has been set.
			_inventories = repository;
			GuardSoldiers?.SetRepository(repository);
		}
		private MasterRepository MasterRepository {
			get {
				return _masters;
			}
		}
		// C#0003 IDependency
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(
			MasterRepository repository
		) {
			// Stores the repository and passes it to GuardSoldiers in the same way as the
			// SyncRepository overload. Each repository has to be supplied by its own call.
			_masters = repository;
			GuardSoldiers?.SetRepository(repository);
		}
	}
}
