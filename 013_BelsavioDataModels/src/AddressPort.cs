/*
 * Pairs a string address with a 16-bit unsigned port as a struct record, registered as address at
 * index 0 and port at index 1. Only the port is numeric, so the Number accessors handle index 1
 * alone, while Get and Set handle both.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial struct AddressPort : IRecordAccessor, IRecordNumberAccessor
    {
        public String Address { get; set; }
        public UInt16 Port { get; set; }

        public AddressPort(String address, UInt16 port)
        {
            this.Address = address;
            this.Port = port;
        }

        static AddressPort()
        {
            TypeRepository.Register(typeof (AddressPort), new ComplexTypeInfo(typeof (AddressPort), new [] {
                new RecordFieldInfo(typeof (String), "address", 0, false),
                new RecordFieldInfo(typeof (UInt16), "port", 1, true)
            }, -1676537344, () => default(AddressPort), null));
        }

        /// <summary>
        /// A null result means either an unknown index or an unset Address, and the caller cannot
        /// tell which.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Object) this.Address;
                case 1:
                    return (Object) this.Port;
            }
            return null;
        }

        /// <summary>
        /// Index 0 is a string, so it falls to the default and yields default(Number) like any
        /// unknown index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                case 1:
                    return (Number) this.Port;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Unboxing is exact: case 1 needs a boxed UInt16, and a boxed Int32 such as 8080 throws
        /// InvalidCastException. Through an interface reference the struct is boxed, so the write
        /// lands in that boxed copy.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Address = (String) value;
                    break;
                case 1:
                    this.Port = (UInt16) value;
                    break;
            }
        }

        /// <summary>
        /// Only the port can be set from a Number; index 0 and all others are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                case 1:
                    this.Port = (UInt16) value;
                    break;
            }
        }
    }
}
