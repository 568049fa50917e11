/*
 * Response record with one bool field, "is_registerd" at index 0, exposed to the serializer both
 * as a boxed object and as a Number. The static constructor registers the field with
 * TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetSocialAccountExistsResponse : IRecordAccessor, IRecordNumberAccessor
        {
		
                public bool IsRegisterd { get; set; }
		
        public GetSocialAccountExistsResponse(bool isRegisterd)
        {
            IsRegisterd = isRegisterd;
		}

        static GetSocialAccountExistsResponse()
        {
            TypeRepository.Register(typeof(GetSocialAccountExistsResponse),
			new ComplexTypeInfo(typeof(GetSocialAccountExistsResponse),
				new RecordFieldInfo(typeof(bool), "is_registerd", 0, true)		  
			, -1918938500, () => new GetSocialAccountExistsResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return IsRegisterd;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					case 0:
				// Relies on a conversion from bool that Number defines. Index 0 is the only slot
				// with a numeric form.
				return (Number)IsRegisterd;
		}
			return default(Number);
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// Unboxing null throws NullReferenceException; other indices are ignored.
					IsRegisterd = (bool)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		switch(index) {
			case 0:
				// Converts back through Number's conversion to bool; other indices leave the
				// struct unchanged.
				IsRegisterd = (bool)value; 
				break;
		}
		}
		}
}
