/*
 * Response holding one sync difference of ranking-event outlines, registered at index 0 under
 * ranking_event_outlines. A serializer can create an empty instance through the factory and fill
 * it through Set. It can then pass both the sync and the master repository to the field through
 * the two SetRepository methods, and read the field back through Items. There are no numeric
 * fields, so GetNumber always returns default and SetNumber does nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public struct ReadRankingEventProgressResponse
		: 
		IRecordAccessor,
		IRecordNumberAccessor,
		IDependent<SyncRepository>,
		IDependent<MasterRepository>,
		ISyncDifferenceResponse
	{
		public SyncDifference<RankingEventOutline> RankingEventOutlines { get; set; }

		public ReadRankingEventProgressResponse(SyncDifference<RankingEventOutline> rankingEventOutlines)
		{
			this.RankingEventOutlines = rankingEventOutlines;
		}

		static ReadRankingEventProgressResponse()
		{
			TypeRepository.Register(typeof(ReadRankingEventProgressResponse), new ComplexTypeInfo(
				typeof(ReadRankingEventProgressResponse),
				new[]
				{
					new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>), "ranking_event_outlines", 0, false)
				},
				614472414,
				() => new ReadRankingEventProgressResponse(),
				null
			));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.RankingEventOutlines;
				default: return null;
			}
		}

		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default: return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.RankingEventOutlines = (SyncDifference<RankingEventOutline>)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			}
		}

		/// <summary>
		/// Both repository kinds go to the same field. A null field is skipped, so calling these
		/// before the field is set does nothing.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.RankingEventOutlines != null) this.RankingEventOutlines.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.RankingEventOutlines != null) this.RankingEventOutlines.SetRepository(repository);
		}
		/// <summary>
		/// Yields at most one item, named after the property, and nothing when the field is null.
		/// As a struct iterator, it works on a copy of the struct taken when the property is read.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.RankingEventOutlines != null)
				{
					yield return new SyncDifferenceItem("RankingEventOutlines", this.RankingEventOutlines);
				}
			}
		}
	}
}
