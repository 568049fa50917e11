/*
 * Holds one stack of an enhancer, keyed by master id and grade, with a quantity. It is serialized
 * through index-based record accessors, and the static constructor registers its three fields.
 * Master data such as name, rarity, grades and abilities comes from a MasterRepository, and usage
 * data comes from a SyncRepository. Both are injected through the IDependent SetRepository
 * methods, so members that read them need those calls first. Combining reads the current grade
 * master to find the required items and the next master id and grade.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class Enhancer : IAbilityRepository, IGradeStackable<Enhancer>, IGradeStackable, IStackable, IIdentifiable, IStackable<Enhancer>, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        private IndexedDictionary _abilities = default;
        public IndexedDictionary Abilities
        {
            get
            {
                // Built on first read from the Grade at that moment and kept afterwards; changing
                // Grade later does not rebuild it.
                if (_abilities.IsNull) _abilities = this.GetAbilityDictionary();
                return _abilities;
			}
        }

        MasterRepository IAbilityRepository.MasterRepository { get => _masters; }

        public IEnumerable<AbilityIndexedValue> GetAbilities()
        {
            // If no grade entry matches Grade, the result is an empty sequence rather than null.
            var grade = this.EnhancerMaster.Grades.FirstOrDefault(x => x.Grade == Grade);
            return grade?.Abilities ?? Enumerable.Empty<AbilityIndexedValue>();
        }

        public IndexedDictionary GetAbilityDictionary() => new IndexedDictionary(this.GetAbilities());

        /// <summary>
        /// Unpacks an id made by ToIdentity: the master id sits above the low 4 bits and the grade
        /// is in the low 4 bits, so id 83 gives master id 5 and grade 3.
        /// </summary>
        public Enhancer(int id, long quantity) : this(id >> 4, id & 0b1111, quantity) { }

        public int Id { get => ((IIdentifiable)this).Id.AsInt(); }

        /// <summary>
        /// The used amount is the quantity of the UsedEnhancers entry with the same packed Id, or 0
        /// when no SyncRepository is set or no entry matches.
        /// </summary>
        public long AvailableQuantity { get => Quantity - this.GetUsedQuantity(); }

        private long GetUsedQuantity()
        {
            return _inventories?.EquipmentRepository.UsedEnhancers.FirstOrDefault(x => x.Id == this.Id)?.Quantity ?? 0;
        }

        public string Name { get => this.EnhancerMaster.Info.Name; }

        public int Rarity { get => this.EnhancerMaster.Rarity; }

        public int ImageId { get => this.EnhancerMaster.Info.ImageId; }

        /// <summary>
        /// Returns null when no SyncRepository has been set.
        /// </summary>
        public EnhancerCombinationInfo GetCombineInfo(bool isEquiped) => _inventories != null ? new EnhancerCombinationInfo(this, _inventories.Enhancers, isEquiped) : null;

        public EnhancerGradeMaster CurrentGradeMaster
        {
            // The grade master is looked up once and cached, so a later change to Grade does not
            // change this value.
            get => _currentGradeMaster ?? (_currentGradeMaster = this.EnhancerMaster.Grades.GetGrate(Grade));
        }
        private EnhancerGradeMaster _currentGradeMaster = null;
        IEnumerable<Enhancer> IGradeStackable<Enhancer>.RequiredItems { get => this.CurrentGradeMaster.RequiredItems; }
        Enhancer IGradeStackable<Enhancer>.CombinedItem { get => this.GetCombinedEnhancer(); }
        int IGradeStackable.Grade { get => Grade; set => Grade = value; }
        int IStackable.MasterId { get => MasterId; set => MasterId = value; }
        long IStackable.Quantity { get => Quantity; set => Quantity = value; }

        /// <summary>
        /// The copy keeps MasterId, Grade and both repositories and takes only the new quantity.
        /// </summary>
        public Enhancer Create(long quantity) => new Enhancer(MasterId, Grade, quantity).With(_masters).With(_inventories);

        Enhancer IStackable<Enhancer>.Create(long quantity) => Create(quantity);
		public int MasterId { get; set; }
        public int Grade { get; set; }
        public long Quantity { get; set; }
        public Enhancer() { }
        public Enhancer(int masterId, int grade, long quantity)
        {
            MasterId = masterId;
            Grade = grade;
            Quantity = quantity;
        }
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		private Enhancer GetCombinedEnhancer()
        {
            // Returns null when the enhancer cannot combine.
            if (!this.CanCombine()) return null;

            // With no next master id set, the result keeps the same master; with no next grade
            // set, the grade goes up by one. The result has quantity 0 and shares this enhancer's
            // repositories.
            int newMasterId = this.CurrentGradeMaster.NextMasterId ?? this.EnhancerMaster.Id;

            int newGrade = this.CurrentGradeMaster.NextGrade ?? this.CurrentGradeMaster.Grade + 1;

            return new Enhancer(newMasterId, newGrade, 0).With(_masters).With(_inventories);
        }

		static Enhancer()
		{
			// Field indices 0, 1 and 2 must match the switch cases in the Get, GetNumber, Set and
			// SetNumber accessors.
			TypeRepository.Register(typeof(Enhancer), new ComplexTypeInfo(typeof(Enhancer), new[] {
				new RecordFieldInfo(typeof(int), "master_id", 0, true),
				new RecordFieldInfo(typeof(int), "grade", 1, true),
				new RecordFieldInfo(typeof(long), "quantity", 2, true) }
				, -968828636, () => new Enhancer(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return MasterId;
				case 1:
					return Grade;
				case 2:
					return Quantity;
				default:
					// An unknown index yields null here, and the setters ignore it.
					return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return MasterId;
				case 1:
					return Grade;
				case 2:
					return Quantity;
				default:
					return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Unboxing needs the exact boxed type, so a long boxed in value throws
					// InvalidCastException for MasterId or Grade.
					MasterId = (int)value;
					break;
				case 1:
					Grade = (int)value;
					break;
				case 2:
					Quantity = (long)value;
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					MasterId = (int)value;
					break;
				case 1:
					Grade = (int)value;
					break;
				case 2:
					Quantity = (long)value;
					break;
			}
		}

		Identity IIdentifiable.Id => ToIdentity(MasterId, Grade);

		/// <summary>
		/// `&amp;` binds tighter than `|`, so the master id is shifted left 4 bits and combined
		/// with the low 4 bits of grade. Grades above 15 lose their high bits. For example, master
		/// id 5 and grade 3 give 80 | 3 = 83.
		/// </summary>
		public static Identity ToIdentity(int masterId, int grade) => ((masterId << 4) & ~0b1111 | grade & 0b1111).ToIdentity();

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}
		
		private MasterRepository MasterRepository { get => _masters; }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Depends on a MasterRepository having been set through SetRepository.
		/// </summary>
		public EnhancerMaster EnhancerMaster { get => this.MasterRepository.GetEnhancer(MasterId); }
	}
}
