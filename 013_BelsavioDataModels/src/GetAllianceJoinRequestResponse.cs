/*
 * Carries an array of AllianceOutline as a response record. The static constructor registers its
 * single field, "outlines" at index 0, with TypeRepository, and Get and Set read or write it
 * through that index. The type implements only the MasterRepository dependency, which it forwards
 * to the array; it has no SyncRepository counterpart.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceJoinRequestResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<MasterRepository>
	{
		public AllianceOutline[] Outlines { get; set; }

		public GetAllianceJoinRequestResponse(AllianceOutline[] outlines)
		{
			this.Outlines = outlines;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceJoinRequestResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceJoinRequestResponse),
				new ComplexTypeInfo(typeof(GetAllianceJoinRequestResponse),
					new[] {
						new RecordFieldInfo(typeof(AllianceOutline[]), "outlines", 0, false),
					},
					551672047,
					() => default(GetAllianceJoinRequestResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // outlines
				return this.Outlines;
			}
			// Any index except 0 returns null.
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
				this.Outlines = ((AllianceOutline[])value);
				break;
			}
		}

		/// <summary>
		/// No numeric fields exist, so numeric writes are dropped.
		/// </summary>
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
			// A null array is skipped rather than dereferenced.
			if(this.Outlines != null) this.Outlines.SetRepository(repository);
		}

		#endregion
	}
}
