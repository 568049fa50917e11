/*
 * Carries the two place ids of a move-building request as a value type. The static constructor
 * registers both fields with TypeRepository as indices 0 and 1. The explicit accessors read and
 * write them by those indices, return null or default for any other index, and ignore writes to
 * it.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
/* Schema

{
  type: Complex
  name: MoveBuildingRequest
  namespace: Belsavio.DataModels
  properties: {
    source_place_id: int
    target_place_id: int
  }
}
*/
namespace Belsavio.DataModels
{
    public struct MoveBuildingRequest
        : IRecordAccessor, IRecordNumberAccessor
    {
        public Int32 SourcePlaceId { get; set; }
        public Int32 TargetPlaceId { get; set; }
        
        public MoveBuildingRequest(
            Int32 sourcePlaceId,
            Int32 targetPlaceId)
        {
            this.SourcePlaceId = sourcePlaceId;
            this.TargetPlaceId = targetPlaceId;
        }

        /// <summary>
        /// Registration runs once, when the runtime initializes the struct type. The factory
        /// returns a zeroed struct, so both ids start at 0 until Set fills them.
        /// </summary>
        static MoveBuildingRequest()
        {
            TypeRepository.Register(typeof(MoveBuildingRequest), new ComplexTypeInfo(typeof(MoveBuildingRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "source_place_id", 0, true),
                new RecordFieldInfo(typeof(Int32), "target_place_id", 1, true),
            }, -463493664, () => new MoveBuildingRequest()));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index) {
                case 0: return this.SourcePlaceId;
                case 1: return this.TargetPlaceId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index) {
                case 0: return (Int32)this.SourcePlaceId;
                case 1: return (Int32)this.TargetPlaceId;
                default: return default;
            }
        }

        /// <summary>
        /// Because this is a struct, a call through the interface changes only the boxed copy it
        /// was made on. A caller that fills a record by index must keep that box and read the
        /// values back from it.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index) {
                case 0:
                    this.SourcePlaceId = (Int32)value;
                    break;
                case 1:
                    this.TargetPlaceId = (Int32)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index) {
                case 0:
                    this.SourcePlaceId = (Int32)value;
                    break;
                case 1:
                    this.TargetPlaceId = (Int32)value;
                    break;
            }
        }
    }
}
