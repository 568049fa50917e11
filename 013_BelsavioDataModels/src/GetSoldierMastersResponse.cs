/*
 * Response record holding a SoldierMaster array, "masters" at index 0, that the serializer reads
 * and writes by index. As an IDependent of MasterRepository it passes an injected repository
 * straight on to the array. Unlike the class-based responses, it keeps no copy of the repository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetSoldierMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
        {
		
                public SoldierMaster[] Masters { get; set; }
		
        public GetSoldierMastersResponse(SoldierMaster[] masters)
        {
            Masters = masters;
		}

        static GetSoldierMastersResponse()
        {
            // Index 0 here must match the case in Get and Set.
            TypeRepository.Register(typeof(GetSoldierMastersResponse),
			new ComplexTypeInfo(typeof(GetSoldierMastersResponse),
				new RecordFieldInfo(typeof(SoldierMaster[]), "masters", 0, false)		  
			, 1202654731, () => new GetSoldierMastersResponse(), null));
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
			// Every index yields default(Number), because the array has no numeric form.
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// A null value clears the array, and a non-array throws InvalidCastException.
					Masters = (SoldierMaster[])value; 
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
            // A null array is skipped, and nothing is kept for an array assigned later.
            if(Masters != null)
				Masters.SetRepository(repository);
		}

		}
}
