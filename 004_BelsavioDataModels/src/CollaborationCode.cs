/*
 * Pairs an integer id with a string code as a two-field record registered with TypeRepository,
 * readable and writable by index through IRecordAccessor. It also exposes the id through
 * IIdentifiable.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class CollaborationCode : IRecordAccessor, IIdentifiable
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

        public CollaborationCode(CollaborationCode x) : this(x.Id, x.Code)
        {
        }

        static CollaborationCode()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "code", 1),
            };
            TypeRepository.Register(typeof(CollaborationCode), new ComplexTypeInfo(typeof(CollaborationCode), fields, -1592948603, new Func<object>(New), null));
        }

        private static CollaborationCode New()
        {
            return new CollaborationCode();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Code;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Code = (string)value; break;
            }
        }

        /// <summary>
        /// Explicit implementation, so the public int Id and this Identity Id can coexist. Callers
        /// see the Identity only through an IIdentifiable reference, and an explicit conversion
        /// rebuilds it from the int on every read.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)Id;
    }
}
