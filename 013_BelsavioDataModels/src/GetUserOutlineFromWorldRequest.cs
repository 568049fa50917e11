/*
 * Pairs an integer world id with a username as a record with two positions: 0 is WorldId and 1 is
 * Username. Besides the object accessors, it implements the numeric accessors for position 0, so
 * the id can also be read and written as a Number. The static constructor registers this two-field
 * layout with TypeRepository.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using static GeneratedCommon.Dependency.DependentExtensions;
namespace Belsavio.DataModels
{
    public struct GetUserOutlineFromWorldRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int WorldId { get; set; } // world_id
        public string Username { get; set; } // username

        public GetUserOutlineFromWorldRequest(int worldId, string username)
        {
            WorldId = worldId;
            Username = username;
        }

        static GetUserOutlineFromWorldRequest()
        {
            // Indexes here must agree with the switch cases below, with world_id at 0 and username
            // at 1. Only the int field carries true as the last RecordFieldInfo argument.
            TypeRepository.Register(typeof (GetUserOutlineFromWorldRequest), new ComplexTypeInfo(typeof (GetUserOutlineFromWorldRequest), new []{new RecordFieldInfo(typeof (int), "world_id", 0, true), new RecordFieldInfo(typeof (string), "username", 1, false)}, -1750949128, (() => new GetUserOutlineFromWorldRequest()), null));
        } //    ワールドID


        Object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // The int is boxed on return. Position 1 returns the string as is, which may
                    // be null.
                    return WorldId;
                case 1:
                    return Username;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // Relies on an implicit conversion from int to Number. Position 1 is a string
                    // and falls to the default.
                    return WorldId;
                default:
                    return default(Number);
            }
        }
        void IRecordAccessor.Set(int index, Object value)
        {
            switch(index)
            {
                case 0:
                    // Unboxing needs exactly a boxed int. Null throws NullReferenceException, and
                    // a boxed long or any other type throws InvalidCastException.
                    WorldId = (int)value;
                    return;
                case 1:
                    Username = (string)value;
                    return;
                default:
                    return;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    // Uses Number's explicit conversion to int, so how a value out of int range
                    // behaves depends on that conversion.
                    WorldId = (int)value;
                    return;
                default:
                    return;
            }
        }
    }
    
}
