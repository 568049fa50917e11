/*
 * Response record holding a TerrainMaster array, "masters" at index 0, read and written by index
 * through the serializer. An injected MasterRepository goes straight to the array and is not
 * stored, so the array must be present when the injection happens.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTerrainMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
        {
		
                public TerrainMaster[] Masters { get; set; }
		
        public GetTerrainMastersResponse(TerrainMaster[] masters)
        {
            Masters = masters;
		}

        static GetTerrainMastersResponse()
        {
            // Index 0 must match the cases in Get and Set.
            TypeRepository.Register(typeof(GetTerrainMastersResponse),
			new ComplexTypeInfo(typeof(GetTerrainMastersResponse),
				new RecordFieldInfo(typeof(TerrainMaster[]), "masters", 0, false)		  
			, -311354517, () => new GetTerrainMastersResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return Masters;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// The array has no numeric form, so every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// Null clears the array, and a non-TerrainMaster[] throws
					// InvalidCastException.
					Masters = (TerrainMaster[])value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored.
		switch(index) {
		}
		}

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array is skipped, and nothing is kept for later.
            if(Masters != null)
				Masters.SetRepository(repository);
		}

		}
}
