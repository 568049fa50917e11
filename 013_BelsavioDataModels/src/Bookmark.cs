/*
 * Represents a saved bookmark with an integer id, a name, a type enum and a global position. The
 * record is registered with the type repository for index-based reading and writing. The Number
 * accessors cover the id and the enum, converting the enum through Int32 in both directions.
 * Bookmark also implements IIdentifiable by turning its integer Id into an Identity, and it holds
 * no repository.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    using WelneLio.Inventories;
    
    public class Bookmark : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        #region Properties
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public BookmarkType Type { get; set; }
        public GlobalPosition Position { get; set; }
        #endregion
        
        #region Constructors

        public Bookmark()
        {
        }

        public Bookmark(
            Int32 id,
            String name,
            BookmarkType type,
            GlobalPosition position)
        {
            this.Id = id;
            this.Name = name;
            this.Type = type;
            this.Position = position;
        }
        #endregion
        
        #region TypeInfo
        static Bookmark()
        {
            // Flags are true for id and type, the two indices handled by GetNumber and SetNumber.
            TypeRepository.Register(
                typeof(Bookmark),
                new ComplexTypeInfo(
                    typeof(Bookmark),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(Int32), "id", 0, true),
                        new RecordFieldInfo(typeof(String), "name", 1, false),
                        new RecordFieldInfo(typeof(BookmarkType), "type", 2, true),
                        new RecordFieldInfo(typeof(GlobalPosition), "position", 3, false),
                    },
                    1047973622,
                    () => new Bookmark(),
                    null));
        }
        #endregion
        
        #region ModelImplementation
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Name;
                case 2:
                    return this.Type;
                case 3:
                    return this.Position;
                default:
                    return null;
            }
        }
        /// <summary>
        /// The enum is cast to Int32 first so the Number holds its underlying value; for example, a
        /// type whose value is 3 comes back as the Number for 3.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 2:
                    return (Int32)this.Type;
                default:
                    return default(Number);
            }
        }
        /// <summary>
        /// Index 1 takes any string, including null. Null at index 0 or 2 throws on unboxing, and
        /// unknown indices are ignored.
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
                    this.Type = (BookmarkType)value;
                    break;
                case 3:
                    this.Position = (GlobalPosition)value;
                    break;
                default:
                    return;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (Int32)value;
                    break;
                case 2:
                    // The Number is converted to Int32 and then cast to the enum, with no check
                    // that the value is a defined BookmarkType member.
                    this.Type = (BookmarkType)(Int32)value;
                    break;
                default:
                    return;
            }
        }
        
        
        //参照保持したIDによるI/F実装
        Identity IIdentifiable.Id => this.Id.ToIdentity();
        #endregion
    }
}
