/*
 * Wraps one GetMastersOption as a request record, which the static constructor registers with
 * TypeRepository as "option" at index 0. Get and Set read and write that field by index. The
 * numeric accessors have no cases because the option is not registered as numeric.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceMastersRequest
		: IRecordAccessor
		, IRecordNumberAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetAllianceMastersRequest(GetMastersOption option)
		{
			this.Option = option;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceMastersRequest()
		{
			TypeRepository.Register(
				typeof(GetAllianceMastersRequest),
				new ComplexTypeInfo(typeof(GetAllianceMastersRequest),
					new[] {
						new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
					},
					1499502512,
					() => default(GetAllianceMastersRequest)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // option
				return this.Option;
			}
			// Other indices return null.
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				// Because the struct is reached through a boxed interface reference, this write
				// lands on the box.
				this.Option = ((GetMastersOption)value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
			}
		}
		#endregion
	}
}
