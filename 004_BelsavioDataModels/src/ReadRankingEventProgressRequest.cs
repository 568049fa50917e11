/*
 * Holds the three request parameters for reading ranking event progress and registers them with
 * TypeRepository as fields 0 to 2. Generic code can then create an instance through New and fill
 * it by index through IRecordAccessor.
 */
using System;
using System.Collections; using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
namespace Belsavio.DataModels
{
	public class ReadRankingEventProgressRequest : IRecordAccessor
	{
		static ReadRankingEventProgressRequest()
		{
			TypeRepository.Register(typeof(ReadRankingEventProgressRequest),new ComplexTypeInfo(typeof(ReadRankingEventProgressRequest),new [] {
						new RecordFieldInfo(typeof(int),"id",0),
						new RecordFieldInfo(typeof(int?),"milestone_index",1),
						new RecordFieldInfo(typeof(bool),"read_ranking",2),
					},-464952480,New));
		}
		public int Id { get;set; }
		/// <summary>
		/// Nullable, so a request can leave the milestone out; Set accepts null only at this index.
		/// </summary>
		public int? MilestoneIndex { get;set; }
		public bool ReadRanking { get;set; }
		public ReadRankingEventProgressRequest()
		{
		}

		public ReadRankingEventProgressRequest(int id,int? milestoneIndex,bool readRanking)
		{
			Id = id;
			MilestoneIndex = milestoneIndex;
			ReadRanking = readRanking;
		}

		public ReadRankingEventProgressRequest(ReadRankingEventProgressRequest x):this(x.Id,x.MilestoneIndex,x.ReadRanking)
		{
		}

		static ReadRankingEventProgressRequest New()
		{
			return new ReadRankingEventProgressRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				// Value-type fields come back boxed, and an index outside 0 to 2 yields null
				// rather than an error.
				case 0: return Id;
				case 1: return MilestoneIndex;
				case 2: return ReadRanking;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// Unboxing throws if value is null or not an int, and index 2 behaves the same
				// with bool; indexes that have no case are ignored.
				case 0: Id = (int)value; break;
				case 1: MilestoneIndex = (int?)value; break;
				case 2: ReadRanking = (bool)value; break;
			}
		}
	}
}
