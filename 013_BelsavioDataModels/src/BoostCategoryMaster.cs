/*
 * Holds a boost category master row with an id, name, sort order and category type, registered for
 * index-based access by the generic record code. Id, Order and Type are numeric and also pass
 * through the Number accessors, with the enum converted via Int32. The row exposes its Id as an
 * Identity for IIdentifiable. It stores a master repository when given one, with no child fields
 * to forward it to.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    using WelneLio.Inventories;
    
    public class BoostCategoryMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        #region Id
        public Int32 Id { get; set; }
        #endregion
        
        #region Properties
        public String Name { get; set; }
        public Int32 Order { get; set; }
        public BoostCategoryType Type { get; set; }
        #endregion
        
        #region Constructors

        public BoostCategoryMaster()
        {
        }

        public BoostCategoryMaster(
            Int32 id,
            String name,
            Int32 order,
            BoostCategoryType type)
        {
            this.Id = id;
            this.Name = name;
            this.Order = order;
            this.Type = type;
        }
        #endregion
        
        #region TypeInfo
        static BoostCategoryMaster()
        {
            // Id, order and type are flagged true, the indices 0, 2 and 3 that the Number
            // accessors handle.
            TypeRepository.Register(
                typeof(BoostCategoryMaster),
                new ComplexTypeInfo(
                    typeof(BoostCategoryMaster),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(Int32), "id", 0, true),
                        new RecordFieldInfo(typeof(String), "name", 1, false),
                        new RecordFieldInfo(typeof(Int32), "order", 2, true),
                        new RecordFieldInfo(typeof(BoostCategoryType), "type", 3, true),
                    },
                    1384171949,
                    () => new BoostCategoryMaster(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Index 1 returns the name string. Indices beyond 3 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Name;
                case 2:
                    return this.Order;
                case 3:
                    return this.Type;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Type is cast to Int32 before the Number conversion. Name at index 1 yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 2:
                    return this.Order;
                case 3:
                    return (Int32)this.Type;
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Each case casts to the field's declared type, so a wrong boxed type throws, and null at
        /// index 0, 2 or 3 throws on unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (Int32)value;
                    break;
                case 1:
                    this.Name = (String)value;
                    break;
                case 2:
                    this.Order = (Int32)value;
                    break;
                case 3:
                    this.Type = (BoostCategoryType)value;
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Index 3 goes from Number to Int32 to BoostCategoryType, accepting any integer without
        /// checking that it is a defined member.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (Int32)value;
                    break;
                case 2:
                    this.Order = (Int32)value;
                    break;
                case 3:
                    this.Type = (BoostCategoryType)(Int32)value;
                    break;
                default:
                    return;
            }
        }
        
        
        //参照保持したIDによるI/F実装
        Identity IIdentifiable.Id => this.Id.ToIdentity();
        //参照保持しているRepository
        protected MasterRepository _masters;
        /// <summary>
        /// Null until the MasterRepository setter has been called.
        /// </summary>
        private MasterRepository MasterRepository => this._masters;
        
        /// <summary>
        /// Only stores the repository, since this record has no nested fields to forward it to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }
        #endregion
    }
}
