/*
 * A request struct wrapping one PortableAccount, registered with TypeRepository as field 0 named
 * account so generic code can create it and read or write that field by index. The account is not
 * numeric, so the Number accessors hold no cases.
 */
namespace Belsavio.DataModels
{
	using global::GeneratedCommon.Dependency;
	using global::GeneratedCommon.Serialization;
	using global::GeneratedCommon.Reflection;
	using global::System.Collections.Generic;
	using global::System.Diagnostics.CodeAnalysis;
	
	// RegisterPortableAccountRequest
	public struct RegisterPortableAccountRequest
		: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		// Account
		public global::Belsavio.DataModels.PortableAccount Account { get; set; }
	
		// コンストラクタ
		public RegisterPortableAccountRequest(global::Belsavio.DataModels.PortableAccount account)
		{
			Account = account;
		}
	
		// static
		static RegisterPortableAccountRequest()
		{
			// The false flag on the only field matches GetNumber and SetNumber handling no index.
			// A new field would need an entry here plus cases in Get and Set with the same index.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RegisterPortableAccountRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(global::Belsavio.DataModels.RegisterPortableAccountRequest),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.PortableAccount), "account", 0, false),
				},
				-455662947, 
				() => new RegisterPortableAccountRequest(),
				null
			));
		}
		
		// IRecordAccessor
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// Index 0 returns Account, and any other index returns null.
			switch (index)
			{
				case 0: return this.Account;
			}
			return null;
		}

        // IRecordNumberAccessor
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

		// IRecordAccessor
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// A value that is not a PortableAccount makes the cast throw, and an unknown index is
			// ignored.
			switch(index)
			{
				case 0: this.Account = (global::Belsavio.DataModels.PortableAccount)value; break;
			}
					}

        // IRecordNumberAccessor
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
                    }
    }
}
