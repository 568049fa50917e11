/*
 * Request record with a ClientPlatformType at index 0 and a language-code string at index 1, both
 * registered with TypeRepository. Only the enum has a numeric form, so GetNumber and SetNumber act
 * on index 0 alone.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTransmigrateWorldRequest : IRecordAccessor, IRecordNumberAccessor
        {
		
                public ClientPlatformType ClientPlatform { get; set; }
		
                public string LanguageCode { get; set; }
		
        public GetTransmigrateWorldRequest(ClientPlatformType clientPlatform, string languageCode)
        {
            ClientPlatform = clientPlatform;
            LanguageCode = languageCode;
		}

        static GetTransmigrateWorldRequest()
        {
            // The fourth argument is true for the enum and false for the string, matching which
            // indices the numeric accessors handle.
            TypeRepository.Register(typeof(GetTransmigrateWorldRequest),
			new ComplexTypeInfo(typeof(GetTransmigrateWorldRequest),
				new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 0, true),
				new RecordFieldInfo(typeof(string), "language_code", 1, false)		  
			, 886269454, () => new GetTransmigrateWorldRequest(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return ClientPlatform;
					case 1:
				return LanguageCode;
		}
			// Indices outside 0 and 1 return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					case 0:
				// The enum goes through int, so a member with underlying value 1 becomes Number 1.
				// Index 1, the string, falls through to default(Number).
				return (Number)(int)ClientPlatform;
		}
			return default(Number);
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					ClientPlatform = (ClientPlatformType)value; 
					break;
				case 1:
					// A null string passes through, and a non-string throws InvalidCastException.
					LanguageCode = (string)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		switch(index) {
			case 0:
				// Any integer is accepted, even one matching no ClientPlatformType member; a
				// Number sent to index 1 is ignored.
				ClientPlatform = (ClientPlatformType)(int)value; 
				break;
		}
		}
		}
}
