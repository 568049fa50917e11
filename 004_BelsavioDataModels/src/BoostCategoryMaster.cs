/*
 * Describes one boost category record holding an Id, Name, Order and Type, and registers how its
 * four fields map to numbered slots. The static constructor gives TypeRepository a ComplexTypeInfo
 * whose field indices 0 to 3 match the switch cases in Get and Set, together with the New factory
 * for blank instances. A MasterRepository can be attached later through SetRepository, and
 * IIdentifiable exposes the Int32 Id as an Identity.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BoostCategoryMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Filled only by SetRepository; every constructor, the copy constructor included, leaves
        /// it null.
        /// </summary>
        protected MasterRepository _masters;

        public Int32 Id { get; set; }

        public String Name { get; set; }

        public Int32 Order { get; set; }

        public BoostCategoryType Type { get; set; }

        #region IRecordAccessor

        /// <summary>
        /// Runs once, when the type is first used, so registration only happens after something
        /// touches BoostCategoryMaster. Each RecordFieldInfo index must stay equal to its case in
        /// Get and Set.
        /// </summary>
        static BoostCategoryMaster()
        {
            var recordTypeInfo = new ComplexTypeInfo(
                typeof(BoostCategoryMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), @"id", 0),
                    new RecordFieldInfo(typeof(String), @"name", 1),
                    new RecordFieldInfo(typeof(Int32), @"order", 2),
                    new RecordFieldInfo(typeof(BoostCategoryType), @"type", 3),
                },
                90417916,
                New
            );

            TypeRepository.Register(typeof(BoostCategoryMaster), recordTypeInfo);
    
        }

        private static BoostCategoryMaster New()
        {
            return new BoostCategoryMaster();
        }

        object IRecordAccessor.Get(int index)
        {
        
            // An index outside 0 to 3, negative ones included, yields null instead of throwing.
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Name;
                case 2:
                    return Order;
                case 3:
                    return Type;
                default:
                    return null;
            }
            
        }
        void IRecordAccessor.Set(int index, object value)
        {
            // The casts unbox, so a null or non-Int32 value at index 0 or 2 throws, while an index
            // outside 0 to 3 is ignored without effect.
            switch (index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Name = (String)value;
                    break;
                case 2:
                    Order = (Int32)value;
                    break;
                case 3:
                    Type = (BoostCategoryType)value;
                    break;
            }
        }
        #endregion
        #region dependent
        public BoostCategoryMaster()
        {
        }

        /// <summary>
        /// The copy constructor chains here; the copy gets the same four values but no repository.
        /// </summary>
        public BoostCategoryMaster(Int32 id, String name, Int32 order, BoostCategoryType type)
        {
            Id = id;
            Name = name;
            Order = order;
            Type = type;
        }


        /// <summary>
        /// 複製/クローン
        /// </summary>
        public BoostCategoryMaster(BoostCategoryMaster x)
        :this(x.Id, x.Name, x.Order, x.Type)
        { }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            
        }
        #endregion

        #region IIdentifiable
        /// <summary>
        /// Relies on an implicit conversion from Int32 to Identity.
        /// </summary>
        Identity IIdentifiable.Id => Id;
        #endregion
    }
}
