/*
 * Holds a list of consumable master ids and resolves them to ConsumableMaster objects through a
 * MasterRepository. The static constructor registers two fields, 0 for id and 1 for the id array,
 * and the accessor switches use the same indexes. Only id has a numeric path. The repository has
 * to be handed in through SetRepository before ConsumableMaster is enumerated, because the lookup
 * reads the stored _masters field.
 */
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterSkuItemExchangeIgnoreItems : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override SmallMasterType Discriminator => SmallMasterType.SkuItemExchangeIgnoreItems;

        public int[] IgnoreConsumableMasterIds { get; set; }

        public SmallMasterSkuItemExchangeIgnoreItems()
        {
        }

        public SmallMasterSkuItemExchangeIgnoreItems(int id, int[] ignoreConsumableMasterIds)
        {
            Id = id;
            IgnoreConsumableMasterIds = ignoreConsumableMasterIds;
        }

        static SmallMasterSkuItemExchangeIgnoreItems()
        {
            // The factory here calls the parameterless constructor, and these index numbers must
            // stay in step with the switches below.
            TypeRepository.Register(typeof(SmallMasterSkuItemExchangeIgnoreItems), new MergedChildTypeInfo(typeof(SmallMasterSkuItemExchangeIgnoreItems), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int[]), "ignore_consumable_master_ids", 1, false)}, 1017125758, () => new SmallMasterSkuItemExchangeIgnoreItems(), 29));
        }

        // GeneratedCommon.Reflection.IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

                case 1:
                return IgnoreConsumableMasterIds;

            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                return Id;

            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

                case 1:
                IgnoreConsumableMasterIds = (int[])value;
                break;

            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                Id = (int)value;
                break;

            }
        }

        // GeneratedCommon.IDependent

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Stores the repository in the _masters field inherited from SmallMaster. The id array
            // holds plain ints, so nothing is forwarded to it.
            _masters = repository;
        }

        /// <summary>
        /// Lazy, so each enumeration calls GetConsumable again for every id, in array order. For
        /// example, ids {5, 9} yield GetConsumable(5) and then GetConsumable(9). A null id array
        /// makes Enumerable.Select throw ArgumentNullException as soon as the property is read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ConsumableMaster> ConsumableMaster => Enumerable.Select(IgnoreConsumableMasterIds, x => _masters.GetConsumable(x));
    }
}
