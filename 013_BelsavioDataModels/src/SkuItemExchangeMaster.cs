/*
 * Defines an exchange entry with an Id, a RequiredQuantity and an array of
 * SkuItemExchangeCandidate choices, split into two partial declarations. The first declaration
 * holds the record plumbing: static registration of three fields, index-based accessors in which
 * only Id and RequiredQuantity are numeric, and storage of an injected MasterRepository. The
 * second uses that repository to look up the consumable that shares this Id, so the injection has
 * to run before ConsumableMaster is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial class SkuItemExchangeMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository runs; it is read through the private MasterRepository property.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }

        public int RequiredQuantity { get; set; }

        public SkuItemExchangeCandidate[] Candidates { get; set; }


        public SkuItemExchangeMaster()
        {
        }

        public SkuItemExchangeMaster(int id, int requiredQuantity, SkuItemExchangeCandidate[] candidates)
        {
            Id = id;
            RequiredQuantity = requiredQuantity;
            Candidates = candidates;
        }

        /// <summary>
        /// The candidates array is flagged non-numeric, so index 2 has no case in GetNumber or
        /// SetNumber.
        /// </summary>
        static SkuItemExchangeMaster()
        {
            TypeRepository.Register(typeof(SkuItemExchangeMaster), new ComplexTypeInfo(typeof(SkuItemExchangeMaster), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "required_quantity", 1, true),
                new RecordFieldInfo(typeof(SkuItemExchangeCandidate[]), "candidates", 2, false)
            }, 2002986670, () => new SkuItemExchangeMaster(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return RequiredQuantity;
                case 2: return Candidates;
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return RequiredQuantity;
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// Candidates is stored as passed, so the caller's array is shared with this record.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: RequiredQuantity = (int)value; break;
                case 2: Candidates = (SkuItemExchangeCandidate[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: RequiredQuantity = (int)value; break;
            }
        }


        Identity IIdentifiable.Id
        {
            get
            {
                return Id.ToIdentity();
            }
        }

        /// <summary>
        /// ConsumableMaster calls GetConsumable on this value, so reading it before injection
        /// throws NullReferenceException.
        /// </summary>
        MasterRepository MasterRepository
        {
            get
            {
                return _masters;
            }
        }

        /// <summary>
        /// Only stores the repository. The Candidates are not given it, and
        /// SkuItemExchangeCandidate does not implement IDependent.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }

    public partial class SkuItemExchangeMaster
    {
        /// <summary>
        /// このマスタと同じ ID の素材。
        /// </summary>
        public ConsumableMaster ConsumableMaster { get { return MasterRepository.GetConsumable(Id); } }
    }
}
