/*
 * Represents one serial code mission: an id, text ids for its name and description, the serial
 * code to enter and an end time. The static constructor registers the five fields with
 * TypeRepository under names and indices that Get and Set must mirror, so record-based code can
 * create the object through New and move values in and out by index. IIdentifiable exposes the int
 * id as an Identity.
 */
using System;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SerialCodeMission : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// シリアルコードミッションのマスターid
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// ミッションの名称のマスターテキストID
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ミッションの説明文のマスターテキストID
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 入力するシリアルコード
        /// </summary>
        public string SerialCode { get; set; }

        /// <summary>
        /// ミッションの終了日時
        /// </summary>
        public DateTimeOffset EndDate { get; set; }

        public SerialCodeMission()
        {
        }

        public SerialCodeMission(int id, string name, string description, string serialCode, DateTimeOffset endDate)
        {
            Id = id;
            Name = name;
            Description = description;
            SerialCode = serialCode;
            EndDate = endDate;
        }

        /// <summary>
        /// Every member is a value type or an immutable string, so copying them gives an
        /// independent copy; a null x throws NullReferenceException.
        /// </summary>
        public SerialCodeMission(SerialCodeMission x) : this(x.Id, x.Name, x.Description, x.SerialCode, x.EndDate)
        {
        }

        static SerialCodeMission()
        {
            TypeRepository.Register(typeof(SerialCodeMission), new ComplexTypeInfo(typeof(SerialCodeMission), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(string), "serial_code", 3),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 4),
            }, -1203832151, New, (Func<object, IRecordAccessor>)null));
        }

        private static SerialCodeMission New() => new SerialCodeMission();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Description;
                case 3: return SerialCode;
                case 4: return EndDate;
                // Indices outside 0 to 4 return null instead of throwing.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Each value must already have the field's exact type; null for Id or EndDate
                // throws on unboxing, while null for the string fields is accepted.
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: SerialCode = (string)value; break;
                case 4: EndDate = (DateTimeOffset)value; break;
            }
        }

        #endregion

        #region IIdentifiable

        Identity IIdentifiable.Id { get => (Identity)Id; }

        #endregion
    }
}
