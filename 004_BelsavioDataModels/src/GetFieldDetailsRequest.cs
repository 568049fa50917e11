/*
 * Request record holding a position and an Int32 half width, registered with TypeRepository as
 * fields 0 and 1 and readable or writable by those indices. The constructors assign values
 * straight through, with no DeepClone and no range check, so zero or negative widths are stored
 * unchanged.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFieldDetailsRequest : IRecordAccessor
    {
        public PositionIndex Position { get; set; }
        public Int32 HalfWidth { get; set; }
        public GetFieldDetailsRequest() {}
        public GetFieldDetailsRequest(PositionIndex position, Int32 halfWidth)
            {
            Position = position;
            HalfWidth = halfWidth;
        }
        public GetFieldDetailsRequest(GetFieldDetailsRequest x)
            : this(x.Position, x.HalfWidth)
            {
        }
        static GetFieldDetailsRequest()
        {
            TypeRepository.Register(typeof(GetFieldDetailsRequest), new ComplexTypeInfo(typeof(GetFieldDetailsRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(PositionIndex), "position", 0), new RecordFieldInfo(typeof(Int32), "half_width", 1) }, 339914607, New, null));
        }
        private static GetFieldDetailsRequest New() {
            return new GetFieldDetailsRequest();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Position;
                // HalfWidth is boxed on return, so callers receive an object holding an Int32.
                case 1 : return HalfWidth;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : Position = (PositionIndex)value; break;
                // Unboxing needs a boxed Int32 here. Null or a boxed long throws.
                case 1 : HalfWidth = (Int32)value; break;
            }
        }
    }
}
