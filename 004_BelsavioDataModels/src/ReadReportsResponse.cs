/*
 * Returns the badge differences produced by reading reports. Its one field is registered with
 * TypeRepository under index 0, so the response can be created through New and accessed by index.
 * Items turns a non-null Badges into a single sync difference named after the property.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System;
using System.Collections; using System.Collections.Generic;
namespace Belsavio.DataModels
{
	/// <summary>
	/// Implements no IDependent interface, so this class never passes a repository to Badges.
	/// </summary>
	public class ReadReportsResponse : IRecordAccessor, ISyncDifferenceResponse
	{
		static ReadReportsResponse()
		{
			TypeRepository.Register(typeof(ReadReportsResponse),new ComplexTypeInfo(typeof(ReadReportsResponse),new [] {
						new RecordFieldInfo(typeof(SyncDifference<Badge>),"badges",0),
					},1130587482,New));
		}
		public SyncDifference<Badge> Badges { get;set; }
		public ReadReportsResponse()
		{
		}

		public ReadReportsResponse(SyncDifference<Badge> badges)
		{
			if(badges!=null) Badges = badges.DeepClone();
		}

		public ReadReportsResponse(ReadReportsResponse x):this(x.Badges)
		{
		}

		static ReadReportsResponse New()
		{
			return new ReadReportsResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Badges;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Badges = (SyncDifference<Badge>)value; break;
			}
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{get{
			// With Badges null the sequence is empty rather than null.
			if(Badges!=null) yield return new SyncDifferenceItem("Badges", Badges);}}
	}
}
