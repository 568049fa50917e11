/*
 * Represents a stack of enhancers identified by master id, grade and quantity. Master data and the
 * sync repository are injected afterwards through SetRepository. The inventory identity packs the
 * master id into the upper bits and the grade into the low four bits, and the (id, quantity)
 * constructor unpacks it again. Combining reads the current grade master to build the next
 * enhancer, abilities come from the master's entry for the current grade, and AvailableQuantity
 * subtracts the quantity already used by equipment. A static constructor registers the three
 * record fields, which IRecordAccessor reads and writes by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public partial class Enhancer :
        IGradeStackable<Enhancer>,
        IIdentifiable,
        IAbilityRepository,
        IRecordAccessor,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        /// <summary>
        /// Looked up on every read and needs _masters to have been injected first.
        /// </summary>
        public EnhancerMaster EnhancerMaster { get { return _masters.GetEnhancer(this.MasterId); } }

        public int Id { get { return ((IIdentifiable)this).Id.AsInt(); } }

        /// <summary>
        /// Master id 5 and grade 3 give (5 &lt;&lt; 4) | 3 = 83.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)ToIdentity(this.MasterId, this.Grade); } }

        /// <summary>
        /// Filled on first read and never reset, so it keeps the grade master that was current at
        /// that time even if Grade changes later.
        /// </summary>
        private EnhancerGradeMaster _currentGradeMaster;

        public EnhancerGradeMaster CurrentGradeMaster
        {
            get
            {
                return _currentGradeMaster ??
                    (_currentGradeMaster = this.EnhancerMaster.Grades.GetGrate(this.Grade));
            }
        }

        IEnumerable<Enhancer> IGradeStackable<Enhancer>.RequiredItems { get { return this.CurrentGradeMaster.RequiredItems; } }

        Enhancer IGradeStackable<Enhancer>.CombinedItem
        {
            get { return this.GetCombinedEnhancer(); }
        }

        public Enhancer Create(long quantity)
        {
            // Keeps the master id and grade, takes the new quantity, and carries over both
            // injected repositories.
            return new Enhancer(this.MasterId, this.Grade, quantity).With(_masters).With(_inventories);
        }

        private Enhancer GetCombinedEnhancer()
        {
            if (!this.CanCombine())
                return null;

            // Missing next values fall back to the same master and the next grade; grade 2 with no
            // NextGrade becomes grade 3. The combined enhancer starts with quantity 0.
            int nextMasterId = this.CurrentGradeMaster.NextMasterId ?? this.EnhancerMaster.Id;
            int nextGrade = this.CurrentGradeMaster.NextGrade ?? this.CurrentGradeMaster.Grade + 1;

            return new Enhancer(nextMasterId, nextGrade, 0).With(_masters).With(_inventories);
        }
    }

    partial class Enhancer
    {
        /// <summary>
        /// Inventoryで使われるIDと、masterIdとgradeから算出されるIDを変換する。
        /// </summary>
        public static int ToIdentity(int masterId, int grade)
        {
            // The ~0xF mask clears the low bits after the shift, and grade & 0xF keeps only the
            // low four bits of the grade, so grade 17 encodes the same as grade 1.
            return ((masterId << 4) & ~0xF) | (grade & 0xF);
        }
    }

    partial class Enhancer : IStackable<Enhancer>
    {
        int IGradeStackable.Grade
        {
            get
            {
                return Grade;
            }

            set
            {
                Grade = value;
            }
        }

        int IStackable.MasterId
        {
            get
            {
                return MasterId;
            }

            set
            {
                MasterId = value;
            }
        }

        long IStackable.Quantity
        {
            get
            {
                return Quantity;
            }

            set
            {
                Quantity = value;
            }
        }

        Enhancer IStackable<Enhancer>.Create(long quantity)
        {
            return Create(quantity);
        }
    }

    partial class Enhancer
    {
        private IndexedDictionary _abilities;
        public IndexedDictionary Abilities
        {
            get
            {
                // IsNull, rather than a null check, marks the field as not yet built; once built,
                // the dictionary is reused.
                if (_abilities.IsNull)
                    _abilities = GetAbilityDictionary();
                return _abilities;
            }
        }

        MasterRepository IAbilityRepository.MasterRepository => _masters;

        public IEnumerable<AbilityIndexedValue> GetAbilities()
        {
            // Scans Grades for a matching grade instead of using GetGrate; a grade with no entry
            // yields an empty ability list.
            var masterAbilites = this.EnhancerMaster.Grades.FirstOrDefault(x => x.Grade == this.Grade);
            return masterAbilites?.Abilities ?? Enumerable.Empty<AbilityIndexedValue>();
        }

        public IndexedDictionary GetAbilityDictionary()
        {
            return new IndexedDictionary(this.GetAbilities());
        }
    }

    partial class Enhancer
    {
        /// <summary>
        /// Reverses ToIdentity: 83 splits into master id 5 and grade 3.
        /// </summary>
        public Enhancer(int id, long quantity) : this(id >> 4, id & 0xF, quantity)
        {
        }

        public long AvailableQuantity
        {
            get
            {
                // Quantity 10 with 4 used by equipment gives 6.
                return Quantity - GetUsedQuantity();
            }
        }

        long GetUsedQuantity()
        {
            // Matches by the packed identity, so master id and grade must both agree. Without a
            // sync repository the used quantity is 0.
            var enhancer = _inventories?.EquipmentRepository.UsedEnhancers.FirstOrDefault(x => x.Id == Id);

            return enhancer != null ? enhancer.Quantity : 0;
        }

        public string Name { get { return this.EnhancerMaster.Info.Name; } }

        public int Rarity { get { return this.EnhancerMaster.Rarity; } }

        public int ImageId { get { return this.EnhancerMaster.Info.ImageId; } }

        public EnhancerCombinationInfo GetCombineInfo(bool isEquiped)
        {
            // Returns null when no sync repository has been injected.
            return _inventories != null ? new EnhancerCombinationInfo(this, _inventories.Enhancers, isEquiped) : null;
        }
    }

    partial class Enhancer
    {
        protected MasterRepository _masters;

        protected SyncRepository _inventories;

        public int MasterId { get; set; }

        public int Grade { get; set; }

        public long Quantity { get; set; }

        public Enhancer()
            : this(0, 0, 0)
        {
        }

        public Enhancer(int masterId, int grade, long quantity)
        {
            this.MasterId = masterId;
            this.Grade = grade;
            this.Quantity = quantity;
        }

        public Enhancer(Enhancer x)
            : this(x.MasterId, x.Grade, x.Quantity)
        {
        }

        static Enhancer()
        {
            // Field indexes 0 to 2 here must stay in step with the switch cases in Get and Set.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(Enhancer), new ComplexTypeInfo(typeof(Enhancer), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "master_id", 0),
                new RecordFieldInfo(typeof(int), "grade", 1),
                new RecordFieldInfo(typeof(long), "quantity", 2)
            }, -779216083, New, null));
        }

        static Enhancer New()
        {
            return new Enhancer();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.MasterId;
                case 1: return this.Grade;
                case 2: return this.Quantity;
            }
            // Unknown indexes read as null, and Set ignores them.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing casts must match exactly; a boxed value of another numeric type throws
                // InvalidCastException.
                case 0: this.MasterId = (int)value; break;
                case 1: this.Grade = (int)value; break;
                case 2: this.Quantity = (long)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

              
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
