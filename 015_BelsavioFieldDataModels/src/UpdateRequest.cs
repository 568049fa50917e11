/*
 * Carries a position update to be sent to the server as a record with two nullable keys: position
 * at index 0 and is_forced at index 1. The static constructor registers this layout and an
 * empty-instance factory with TypeRepository. Serializers read and write the fields by key index,
 * either as objects through IRecordAccessor or as Number values through IRecordNumberAccessor. The
 * number path converts Position through Int32 in both directions.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Rts;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels {
    public class UpdateRequest : IRecordAccessor, IRecordNumberAccessor {
        public PositionIndex Position { get; set; }
        public Boolean? IsForced { get; set; }
        public UpdateRequest() { }
        public UpdateRequest(PositionIndex position, Boolean? isForced) {
            this.Position = position;
            this.IsForced = isForced;
        }
        static UpdateRequest() {
            TypeRepository.Register(typeof(UpdateRequest), (RecordTypeInfo)(new ComplexTypeInfo(typeof(UpdateRequest), new RecordFieldInfo[] { 
                new RecordFieldInfo(typeof(PositionIndex), "position", keyIndex: 0, isNullable: true),
                new RecordFieldInfo(typeof(Boolean?), "is_forced", keyIndex: 1, isNullable: true)
            }, typeHash: 775573385, (Func<Object>)(() => new UpdateRequest()), (Func<Object, IRecordAccessor>)null)));
        }
        Object IRecordAccessor.Get(Int32 index) {
            var o = this;
            switch (index) {
                // The case numbers match the key indexes registered above; any other index returns
                // null.
                case 0: return o.Position;
                case 1: return o.IsForced;
                default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index) {
            var o = this;
            switch (index) {
                // Position is converted to Int32 first and then to Number; SetNumber reverses
                // these two steps.
                case 0: return (Number)(Int32)(o.Position);
                case 1: return (Number)(o.IsForced);
                // Any index other than 0 or 1 gives a default Number.
                default: return new Number();
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value) {
            var o = this;
            switch (index) {
                case 0: o.Position = (PositionIndex)value; break;
                // Unboxing null gives a null IsForced, but a boxed value of another type throws
                // InvalidCastException.
                case 1: o.IsForced = (Boolean?)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value) {
            var o = this;
            switch (index) {
                // Mirrors GetNumber: the Number becomes an Int32, then a PositionIndex.
                case 0: o.Position = (PositionIndex)(Int32)(value); break;
                case 1: o.IsForced = (Boolean?)(value); break;
            }
        }
    }
}
