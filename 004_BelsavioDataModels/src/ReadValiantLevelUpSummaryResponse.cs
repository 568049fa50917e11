/*
 * Returns the valiant level differences from a level-up summary read, held as a SyncDifference of
 * plain ints. The field is registered with TypeRepository at index 0, so generic code can create
 * the response through New and set it by index. Items yields the field as one named sync
 * difference when it is present.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System;
using System.Collections; using System.Collections.Generic;
namespace Belsavio.DataModels
{
	public class ReadValiantLevelUpSummaryResponse : IRecordAccessor, ISyncDifferenceResponse
	{
		static ReadValiantLevelUpSummaryResponse()
		{
			TypeRepository.Register(typeof(ReadValiantLevelUpSummaryResponse),new ComplexTypeInfo(typeof(ReadValiantLevelUpSummaryResponse),new [] {
						new RecordFieldInfo(typeof(SyncDifference<int>),"read_valiant_level",0),
					},490837055,New));
		}
		/// <summary>
		/// The element type is int and the class implements no IDependent interface, so no
		/// repository is passed on to this value.
		/// </summary>
		public SyncDifference<int> ReadValiantLevel { get;set; }
		public ReadValiantLevelUpSummaryResponse()
		{
		}

		public ReadValiantLevelUpSummaryResponse(SyncDifference<int> readValiantLevel)
		{
			if(readValiantLevel!=null) ReadValiantLevel = readValiantLevel.DeepClone();
		}

		public ReadValiantLevelUpSummaryResponse(ReadValiantLevelUpSummaryResponse x):this(x.ReadValiantLevel)
		{
		}

		static ReadValiantLevelUpSummaryResponse New()
		{
			return new ReadValiantLevelUpSummaryResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				// Any index other than 0 returns null, the same result as an unset field, so Get
				// alone cannot tell the two cases apart.
				case 0: return ReadValiantLevel;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: ReadValiantLevel = (SyncDifference<int>)value; break;
			}
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{get{
			if(ReadValiantLevel!=null) yield return new SyncDifferenceItem("ReadValiantLevel", ReadValiantLevel);}}
	}
}
