/*
 * Request record with one SocialType field, "type" at index 0, which the serializer can read and
 * write either as a boxed object or as a Number.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetSocialAccountExistsRequest : IRecordAccessor, IRecordNumberAccessor
        {
		
                public SocialType Type { get; set; }
		
        public GetSocialAccountExistsRequest(SocialType type)
        {
            Type = type;
		}

        static GetSocialAccountExistsRequest()
        {
            // The fourth argument is true here, and index 0 is also handled by GetNumber and
            // SetNumber.
            TypeRepository.Register(typeof(GetSocialAccountExistsRequest),
			new ComplexTypeInfo(typeof(GetSocialAccountExistsRequest),
				new RecordFieldInfo(typeof(SocialType), "type", 0, true)		  
			, 1559159318, () => new GetSocialAccountExistsRequest(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return Type;
		}
			// Any index other than 0 returns null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					case 0:
				// The enum passes through int, so a member whose underlying value is 2 becomes
				// Number 2.
				return (Number)(int)Type;
		}
			return default(Number);
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// Unboxing a null value throws NullReferenceException.
					Type = (SocialType)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		switch(index) {
			case 0:
				// Any integer is accepted, including values that match no SocialType member.
				Type = (SocialType)(int)value; 
				break;
		}
		}
		}
}
