/*
 * Carries an array of UserForAlliance as a response record. The static constructor registers the
 * "members" field with TypeRepository at index 0, and Get and Set reach it through that index. The
 * numeric accessors have no cases. Both the SyncRepository and the MasterRepository are handed on
 * to the array whenever it is not null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceMembersResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<SyncRepository>
		, IDependent<MasterRepository>
	{
		public UserForAlliance[] Members { get; set; }

		public GetAllianceMembersResponse(UserForAlliance[] members)
		{
			this.Members = members;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceMembersResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceMembersResponse),
				new ComplexTypeInfo(typeof(GetAllianceMembersResponse),
					new[] {
						new RecordFieldInfo(typeof(UserForAlliance[]), "members", 0, false),
					},
					-427384215,
					() => default(GetAllianceMembersResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // members
				return this.Members;
			}
			// Indices other than 0 return null.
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
				// Set through the interface changes the boxed struct, not the caller's copy.
				this.Members = ((UserForAlliance[])value);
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

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if(this.Members != null) this.Members.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Uses the same null guard as the sync overload. The two repositories are passed in
			// separate calls, so a caller that needs both must make both calls.
			if(this.Members != null) this.Members.SetRepository(repository);
		}

		#endregion
	}
}
