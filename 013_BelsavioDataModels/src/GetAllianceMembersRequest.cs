/*
 * Wraps one Int32 alliance id as a request record. The static constructor registers it as
 * "alliance_id" at index 0 with its flag set. The id can be reached as an object through Get and
 * Set, and as a Number through GetNumber and SetNumber.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceMembersRequest
		: IRecordAccessor
		, IRecordNumberAccessor
	{
		public Int32 AllianceId { get; set; }

		public GetAllianceMembersRequest(Int32 allianceId)
		{
			this.AllianceId = allianceId;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceMembersRequest()
		{
			TypeRepository.Register(
				typeof(GetAllianceMembersRequest),
				new ComplexTypeInfo(typeof(GetAllianceMembersRequest),
					new[] {
						new RecordFieldInfo(typeof(Int32), "alliance_id", 0, true),
					},
					-1886349153,
					() => default(GetAllianceMembersRequest)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // alliance_id
				return this.AllianceId;
			}
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				// For example, an id of 42 comes back as a Number converted from 42, while any
				// other index gives the default Number.
				case 0: return (Serialization.Number)this.AllianceId;
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				// Only a boxed Int32 unboxes here, and null throws NullReferenceException.
				this.AllianceId = ((Int32)value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
				case 0:
					this.AllianceId = (Int32)value;
					break;
			}
		}
		#endregion
	}
}
