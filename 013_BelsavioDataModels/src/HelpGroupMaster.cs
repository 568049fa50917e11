/*
 * Describes a master-data help group, made up of an integer id, a title and an array of items, as
 * a record addressable by field index. It is identified through IIdentifiable by converting its
 * integer id. When the master repository is injected, the group keeps it and passes it on to its
 * item array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
    public class HelpGroupMaster : IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public HelpGroupMasterItem[] Items { get; set; }
        
        /// <summary>
        /// Required by the factory lambda in the static constructor, because declaring the
        /// three-argument constructor removes the implicit parameterless one.
        /// </summary>
        public HelpGroupMaster()
        {
        }
        
        public HelpGroupMaster(
            int id,
            string title,
            HelpGroupMasterItem[] items)
        {
            Id = id;
            Title = title;
            Items = items;
        }
        
        static HelpGroupMaster()
        {
            TypeRepository.Register(typeof(HelpGroupMaster), new ComplexTypeInfo(typeof(HelpGroupMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "title", 1, false),
                new RecordFieldInfo(typeof(HelpGroupMasterItem[]), "items", 2, false),
            }, 1124280247, () => new HelpGroupMaster(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
                case 1: return Title;
                case 2: return Items;
            }
            return null;
        }
        
        /// <summary>
        /// Only Id is numeric; Title and Items, and any unknown index, return default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 0: return (Number)Id;
            }
            return default;
        }
        
        /// <summary>
        /// Id must arrive as a boxed int, while Title and Items accept null. A value of the wrong
        /// type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: Items = (HelpGroupMasterItem[])value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
            }
        }
        
        protected MasterRepository _masters;
        /// <summary>
        /// Calls ToIdentity on every read, so changing Id also changes the identity seen through
        /// IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        
        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }
        
        /// <summary>
        /// Stores the repository first and then passes it to Items when the array is non-null. A
        /// group with no items still keeps the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(Items != null) Items.SetRepository(repository);
        }
    }
}
