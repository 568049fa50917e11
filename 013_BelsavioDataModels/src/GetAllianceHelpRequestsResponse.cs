/*
 * Bundles a supported count, an array of AllianceHelpRequest and a SyncDifference of
 * ParameterIndexedValue as a response record. The static constructor registers the three fields at
 * indices 0 to 2, and the accessors reach them by those indices. Only supported_count, the field
 * whose registration flag is true, also goes through GetNumber and SetNumber. SetRepository
 * forwards both repositories to the help-request array, while Points is published through
 * ISyncDifferenceResponse.Items instead.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public struct GetAllianceHelpRequestsResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<SyncRepository>
		, IDependent<MasterRepository>
		, ISyncDifferenceResponse
	{
		public Int32 SupportedCount { get; set; }
		public AllianceHelpRequest[] HelpRequests { get; set; }
		public SyncDifference<ParameterIndexedValue> Points { get; set; }

		public GetAllianceHelpRequestsResponse(Int32 supportedCount, AllianceHelpRequest[] helpRequests, SyncDifference<ParameterIndexedValue> points)
		{
			this.SupportedCount = supportedCount;
			this.HelpRequests = helpRequests;
			this.Points = points;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceHelpRequestsResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceHelpRequestsResponse),
				new ComplexTypeInfo(typeof(GetAllianceHelpRequestsResponse),
					new[] {
						new RecordFieldInfo(typeof(Int32), "supported_count", 0, true),
						new RecordFieldInfo(typeof(AllianceHelpRequest[]), "help_requests", 1, false),
						new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>), "points", 2, false),
					},
					-1592628216,
					() => default(GetAllianceHelpRequestsResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // supported_count
				return this.SupportedCount;
				case 1: // help_requests
				return this.HelpRequests;
				case 2: // points
				return this.Points;
			}
			// Indices outside 0 to 2 return null.
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				// SupportedCount is the only field exposed as a Number. For example, with a count
				// of 3, GetNumber(0) converts 3, while GetNumber(1) returns the default Number.
				case 0: return (Serialization.Number)this.SupportedCount;
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				// Unboxing needs a boxed Int32: null throws NullReferenceException, and a boxed
				// long or short throws InvalidCastException.
				this.SupportedCount = ((Int32)value);
				break;
				case 1:
				this.HelpRequests = ((AllianceHelpRequest[])value);
				break;
				case 2:
				this.Points = ((SyncDifference<ParameterIndexedValue>)value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
				case 0:
					// This is the numeric path for index 0, and any other index is ignored.
					this.SupportedCount = (Int32)value;
					break;
			}
		}
		#endregion

		#region IDependent implementations

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Points is left out of repository forwarding, and a null HelpRequests is skipped.
			if(this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
		}

		#endregion

		#region ISyncDifferenceResponse implementations

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields nothing when Points is null, and otherwise exactly one item labelled
				// "Points".
				if(this.Points != null) yield return new SyncDifferenceItem("Points", this.Points);
			}
		}
		#endregion
	}
}
