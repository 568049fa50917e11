/*
 * Carries an array of AllianceGiftMaster as a response record. The static constructor registers
 * the single field "masters" at index 0 with TypeRepository. Get and Set read and write it through
 * that index, and SetRepository hands a MasterRepository on to the array. The number accessors
 * have no cases because the array is not numeric.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceGiftMastersResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<MasterRepository>
	{
		public AllianceGiftMaster[] Masters { get; set; }

		public GetAllianceGiftMastersResponse(AllianceGiftMaster[] masters)
		{
			this.Masters = masters;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceGiftMastersResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceGiftMastersResponse),
				new ComplexTypeInfo(typeof(GetAllianceGiftMastersResponse),
					new[] {
						new RecordFieldInfo(typeof(AllianceGiftMaster[]), "masters", 0, false),
					},
					1943021191,
					() => default(GetAllianceGiftMastersResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // masters
				return this.Masters;
			}
			// Unknown indices give null instead of an error.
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
				// A value that is not an AllianceGiftMaster array throws InvalidCastException,
				// while null clears the field.
				this.Masters = ((AllianceGiftMaster[])value);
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

		#region IDependent implementations

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Skipped when Masters is null, but an empty array is still forwarded.
			if(this.Masters != null) this.Masters.SetRepository(repository);
		}

		#endregion
	}
}
