/*
 * Holds a response made of an AllianceDetail and an optional join-request flag, and lets a generic
 * record layer reach both fields by index. The static constructor registers the field names,
 * indices and types with TypeRepository. Get, Set, GetNumber and SetNumber then use those same
 * indices, so the case labels must match the registration. Both SetRepository overloads pass the
 * repository down to Detail alone.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
	public struct GetAllianceDetailResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<SyncRepository>
		, IDependent<MasterRepository>
	{
		public AllianceDetail Detail { get; set; }
		public bool? HasJoinRequest { get; set; }

		public GetAllianceDetailResponse(AllianceDetail detail, bool? hasJoinRequest)
		{
			this.Detail = detail;
			this.HasJoinRequest = hasJoinRequest;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		/// <summary>
		/// The last RecordFieldInfo flag is true only for has_join_request, which is the one field
		/// GetNumber and SetNumber handle. Index 1 here must stay equal to the case labels below.
		/// </summary>
		static GetAllianceDetailResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceDetailResponse),
				new ComplexTypeInfo(typeof(GetAllianceDetailResponse),
					new[] {
						new RecordFieldInfo(typeof(AllianceDetail), "detail", 0, false),
						new RecordFieldInfo(typeof(bool?), "has_join_request", 1, true),
					},
					525123801,
					() => default(GetAllianceDetailResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // detail
				return this.Detail;
				case 1: // has_join_request
				return this.HasJoinRequest;
			}
			// Any index other than 0 or 1 yields null rather than throwing.
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				case 1: return (Serialization.Number)this.HasJoinRequest;
				default: return default(Serialization.Number);
			}
		}
		
		/// <summary>
		/// Because this is a struct, calling Set through the interface writes into the boxed copy,
		/// not into the caller's variable. A value of the wrong type throws InvalidCastException,
		/// and null leaves HasJoinRequest null.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				this.Detail = ((AllianceDetail)value);
				break;
				case 1:
				this.HasJoinRequest = ((System.Nullable<bool>)value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
				case 1:
					this.HasJoinRequest = (bool?)value;
					break;
			}
		}
		#endregion

		#region IDependent implementations

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// HasJoinRequest is never forwarded, and a null Detail is skipped.
			if(this.Detail != null) this.Detail.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.Detail != null) this.Detail.SetRepository(repository);
		}

		#endregion
	}
}
