/*
 * Request record carrying a place id and an instant flag, exposed by field index both as boxed
 * objects and as Number values. The static constructor registers the index-to-name mapping that
 * Get, Set, GetNumber and SetNumber all follow.
 */
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Request

    public struct UpgradeBuildingRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {

        /// <summary>
        /// Int
        /// </summary>
        public int PlaceId { get; set; }
        /// <summary>
        /// Bool
        /// </summary>
        public bool Instantly { get; set; }
        public UpgradeBuildingRequest(int placeId, bool instantly)
        {
            this.PlaceId = placeId;
            this.Instantly = instantly;
        }
        static UpgradeBuildingRequest()
        {
            // Indexes 0 and 1 map to place_id and instantly and must match every switch below. The
            // factory yields a struct with PlaceId 0 and Instantly false.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpgradeBuildingRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpgradeBuildingRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "place_id", 0, true)
				, new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "instantly", 1, true)
			}
, -1912766499, ()=>new UpgradeBuildingRequest(), null));
        }
        #region IRecordAccessor implementations
        /// <summary>
        /// Returns a boxed int or bool; unknown indexes return null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PlaceId;
                case 1: return Instantly;
            }
            return null;
        }

        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)PlaceId;
                case 1: return (Number)Instantly;
            }
            return default(Number);
        }
        /// <summary>
        /// Unboxing needs an exact int at 0 and a bool at 1, so a boxed long or null throws.
        /// Because this is a struct, the change lands on the boxed copy the interface was called
        /// on.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: PlaceId = (int)value; break;
                case 1: Instantly = (bool)value; break;
            }
        }
        /// <summary>
        /// Converts from Number with its explicit conversions; indexes other than 0 and 1 are
        /// ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: PlaceId = (int)value; break;
                case 1: Instantly = (bool)value; break;
            }
        }
        #endregion
    }
    #endregion
}
