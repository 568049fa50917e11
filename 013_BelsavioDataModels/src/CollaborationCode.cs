/*
 * Describes a collaboration code record, an integer Id with a string Code, registers its two
 * fields with TypeRepository, and exposes them by index like the other records. It also implements
 * the inventory IIdentifiable interface, turning its integer Id into an Identity through
 * ToIdentity.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class CollaborationCode : IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable
    {
        public int Id { get; set; }
        public string Code { get; set; }

        public CollaborationCode()
        {
        }

        public CollaborationCode(int id, string code)
        {
            Id = id;
            Code = code;
        }

        static CollaborationCode()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "code", 1, false),
            };
            TypeRepository.Register(typeof(CollaborationCode),
                new ComplexTypeInfo(typeof(CollaborationCode), fields, 339367049, () => new CollaborationCode(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Code;
            }
            return null;
        }

        /// <summary>
        /// Only Id is numeric, so index 1 and unknown indices give default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return index == 0 ? (Number)Id : default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Code = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
                Id = (int)value;
        }

        /// <summary>
        /// The explicit implementation lets IIdentifiable.Id return an Identity while the public Id
        /// stays an int; the conversion runs on every access.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id => Id.ToIdentity();
    }
}
