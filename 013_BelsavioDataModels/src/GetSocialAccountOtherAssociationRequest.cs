/*
 * Request record that carries one SocialAccount, registered as "account" at index 0. It has no
 * numeric fields, so only the object accessors do anything.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetSocialAccountOtherAssociationRequest : IRecordAccessor, IRecordNumberAccessor
        {
		
                public SocialAccount Account { get; set; }
		
        public GetSocialAccountOtherAssociationRequest(SocialAccount account)
        {
            Account = account;
		}

        static GetSocialAccountOtherAssociationRequest()
        {
            // The fourth argument is false, and GetNumber and SetNumber handle no index.
            TypeRepository.Register(typeof(GetSocialAccountOtherAssociationRequest),
			new ComplexTypeInfo(typeof(GetSocialAccountOtherAssociationRequest),
				new RecordFieldInfo(typeof(SocialAccount), "account", 0, false)		  
			, -1375703745, () => new GetSocialAccountOtherAssociationRequest(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return Account;
		}
			// Any index other than 0 returns null.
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
					// A reference-type cast lets null through, and a value of another type throws
					// InvalidCastException.
					Account = (SocialAccount)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored, because no numeric fields exist.
		switch(index) {
		}
		}
		}
}
