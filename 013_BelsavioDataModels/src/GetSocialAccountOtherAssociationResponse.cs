/*
 * Response record with two string fields, "user_name" at 0 and "portable_account_id" at 1,
 * readable and writable by index. Associated and OtherLanguage sit on the same struct but are not
 * registered, so index-based serialization does not carry them. LanguageType is declared alongside
 * as the type of OtherLanguage.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetSocialAccountOtherAssociationResponse : IRecordAccessor, IRecordNumberAccessor
        {
		
                public string UserName { get; set; }
		
                public string PortableAccountId { get; set; }
		
        public GetSocialAccountOtherAssociationResponse(string userName, string portableAccountId)
        {
            UserName = userName;
            PortableAccountId = portableAccountId;
		}

        static GetSocialAccountOtherAssociationResponse()
        {
            // Field indices 0 and 1 must match the cases in Get and Set. Both strings are flagged
            // false and have no numeric form.
            TypeRepository.Register(typeof(GetSocialAccountOtherAssociationResponse),
			new ComplexTypeInfo(typeof(GetSocialAccountOtherAssociationResponse),
				new RecordFieldInfo(typeof(string), "user_name", 0, false),
				new RecordFieldInfo(typeof(string), "portable_account_id", 1, false)		  
			, -146992837, () => new GetSocialAccountOtherAssociationResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return UserName;
					case 1:
				return PortableAccountId;
		}
			// Indices outside 0 and 1 return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// Neither string is numeric, so every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// A null string passes through the cast, and a non-string throws
					// InvalidCastException.
					UserName = (string)value; 
					break;
				case 1:
					PortableAccountId = (string)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored.
		switch(index) {
		}
		}

		/// <summary>
		/// False when the social account belongs to a user of another language's server, named by OtherLanguage.
		/// </summary>
		public bool Associated { get; set; }

		/// <summary>
		/// Like Associated, this is absent from the TypeRepository registration and from Get and
		/// Set, so it never reaches index-based access.
		/// </summary>
		public LanguageType OtherLanguage { get; set; }
		}

	/// <summary>
	/// The language of a game server.
	/// </summary>
	public enum LanguageType
	{
		/// <summary>
		/// None is the first member, with value 0, so a default OtherLanguage is None. The rest
		/// follow implicitly: Chinese 1, Korean 2, Taiwanese 3.
		/// </summary>
		None,
		Chinese,
		Korean,
		Taiwanese,
	}
}
