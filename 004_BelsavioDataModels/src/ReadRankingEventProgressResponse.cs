/*
 * Carries the ranking event outline differences returned when reading ranking event progress. The
 * single field is registered with TypeRepository under index 0, so a reader can create the object
 * through New and assign it with IRecordAccessor.Set. The MasterRepository and SyncRepository are
 * then each handed over through the IDependent implementations, which store them in fields and
 * forward them to the outlines. Items reports the outlines as one named sync difference.
 */
using System;
using System.Collections; using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
namespace Belsavio.DataModels
{
	public class ReadRankingEventProgressResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		static ReadRankingEventProgressResponse()
		{
			TypeRepository.Register(typeof(ReadRankingEventProgressResponse),new ComplexTypeInfo(typeof(ReadRankingEventProgressResponse),new [] {
						new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>),"ranking_event_outlines",0),
					},86337311,New));
		}
		protected MasterRepository _masters;
		/// <summary>
		/// Kept alongside _masters; neither field is read anywhere inside this class.
		/// </summary>
		protected SyncRepository _inventories;
		public SyncDifference<RankingEventOutline> RankingEventOutlines { get;set; }
		public ReadRankingEventProgressResponse()
		{
		}

		public ReadRankingEventProgressResponse(SyncDifference<RankingEventOutline> rankingEventOutlines)
		{
			// The constructor stores a DeepClone copy, whereas Set and the property setter keep
			// the exact reference they are given.
			if(rankingEventOutlines!=null) RankingEventOutlines = rankingEventOutlines.DeepClone();
		}

		public ReadRankingEventProgressResponse(ReadRankingEventProgressResponse x):this(x.RankingEventOutlines)
		{
		}

		static ReadRankingEventProgressResponse New()
		{
			return new ReadRankingEventProgressResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return RankingEventOutlines;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: RankingEventOutlines = (SyncDifference<RankingEventOutline>)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(RankingEventOutlines!=null) RankingEventOutlines.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// The two SetRepository calls are independent and may run in either order, but each
			// one reaches only the outlines assigned before it runs.
			if(RankingEventOutlines!=null) RankingEventOutlines.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{get{
			if(RankingEventOutlines!=null) yield return new SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);}}
	}
}
