/*
 * Request record with one GetMastersOption field, "option" at index 0, registered with
 * TypeRepository and reachable only through the object accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTerrainMastersRequest : IRecordAccessor, IRecordNumberAccessor
        {
		
                public GetMastersOption Option { get; set; }
		
        public GetTerrainMastersRequest(GetMastersOption option)
        {
            Option = option;
		}

        static GetTerrainMastersRequest()
        {
            // The fourth argument is false, and GetNumber and SetNumber handle no index.
            TypeRepository.Register(typeof(GetTerrainMastersRequest),
			new ComplexTypeInfo(typeof(GetTerrainMastersRequest),
				new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)		  
			, 2048055852, () => new GetTerrainMastersRequest(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return Option;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// No field has a numeric form, so every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// The cast throws when the value is not a GetMastersOption.
					Option = (GetMastersOption)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored.
		switch(index) {
		}
		}
		}
}
