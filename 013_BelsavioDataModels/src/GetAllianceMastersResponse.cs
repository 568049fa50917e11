/*
 * Carries an array of AllianceMaster as a response record. The static constructor registers the
 * "masters" field at index 0 with TypeRepository. Get and Set use that index, the number accessors
 * do nothing, and SetRepository passes a MasterRepository on to the array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceMastersResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<MasterRepository>
	{
		public AllianceMaster[] Masters { get; set; }

		public GetAllianceMastersResponse(AllianceMaster[] masters)
		{
			this.Masters = masters;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceMastersResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceMastersResponse),
				new ComplexTypeInfo(typeof(GetAllianceMastersResponse),
					new[] {
						new RecordFieldInfo(typeof(AllianceMaster[]), "masters", 0, false),
					},
					1554738519,
					() => default(GetAllianceMastersResponse)));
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
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				// With no numeric field, every index gives the default Number.
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				// A value that is not an AllianceMaster array throws InvalidCastException, while
				// null is accepted.
				this.Masters = ((AllianceMaster[])value);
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
			// Null arrays are skipped, so a defaulted struct can be given a repository without
			// error.
			if(this.Masters != null) this.Masters.SetRepository(repository);
		}

		#endregion
	}
}
