/*
 * Wraps a single GetMastersOption as a request record that the generic record layer reads and
 * writes at index 0, after the static constructor has registered that field with TypeRepository.
 * The option is not registered as numeric, so the number accessors have no cases.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceGiftMastersRequest
		: IRecordAccessor
		, IRecordNumberAccessor
	{
		public GetMastersOption Option { get; set; }

		public GetAllianceGiftMastersRequest(GetMastersOption option)
		{
			this.Option = option;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceGiftMastersRequest()
		{
			TypeRepository.Register(
				typeof(GetAllianceGiftMastersRequest),
				new ComplexTypeInfo(typeof(GetAllianceGiftMastersRequest),
					new[] {
						new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
					},
					1088595090,
					() => default(GetAllianceGiftMastersRequest)));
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
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				// No field is numeric, so every index returns the default Number.
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				this.Option = ((GetMastersOption)value);
				break;
			}
		}

		/// <summary>
		/// The empty switch makes every numeric write do nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
			}
		}
		#endregion
	}
}
