/*
 * Describes one choice in an SKU item exchange as a three-field record holding its own Id, a
 * SkuGroupMasterId and an array of further group ids. The static constructor registers the fields,
 * and the accessors map indices 0 to 2. The two int fields are flagged numeric and also pass
 * through the number accessors, while the array goes only through Get and Set. IIdentifiable
 * exposes Id as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SkuItemExchangeCandidate : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public int Id { get; set; }

        public int SkuGroupMasterId { get; set; }

        public int[] AdditionalSkuGroupMasterIds { get; set; }


        public SkuItemExchangeCandidate()
        {
        }

        public SkuItemExchangeCandidate(int id, int skuGroupMasterId, int[] additionalSkuGroupMasterIds)
        {
            Id = id;
            SkuGroupMasterId = skuGroupMasterId;
            AdditionalSkuGroupMasterIds = additionalSkuGroupMasterIds;
        }

        /// <summary>
        /// Fields 0 and 1 are flagged true and field 2 false, matching the cases present in
        /// GetNumber and SetNumber.
        /// </summary>
        static SkuItemExchangeCandidate()
        {
            TypeRepository.Register(typeof(SkuItemExchangeCandidate), new ComplexTypeInfo(typeof(SkuItemExchangeCandidate), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "sku_group_master_id", 1, true),
                new RecordFieldInfo(typeof(int[]), "additional_sku_group_master_ids", 2, false)
            }, -1602590683, () => new SkuItemExchangeCandidate(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return SkuGroupMasterId;
                case 2: return AdditionalSkuGroupMasterIds;
            }
            return null;
        }

        /// <summary>
        /// Index 2 has no case, so asking for the array as a number gives a default Number. The ids
        /// are plain ints and are not resolved to other records here.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return SkuGroupMasterId;
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// Set(0, null) throws NullReferenceException, while Set(2, null) clears the array; the ids
        /// must be boxed as int, not long.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: SkuGroupMasterId = (int)value; break;
                case 2: AdditionalSkuGroupMasterIds = (int[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: SkuGroupMasterId = (int)value; break;
            }
        }


        Identity IIdentifiable.Id
        {
            get
            {
                return Id.ToIdentity();
            }
        }
    }
}
