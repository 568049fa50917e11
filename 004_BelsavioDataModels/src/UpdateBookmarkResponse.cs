/*
 * Returns bookmark changes as a SyncDifference<Bookmark> held in the single field bookmarks at
 * index 0. IRecordAccessor reads and writes it by index, and the static constructor registers it
 * with New as the factory. ISyncDifferenceResponse.Items reports it under the label Bookmarks when
 * it is set.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class UpdateBookmarkResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		public SyncDifference<Bookmark> Bookmarks { get; set; }

		public UpdateBookmarkResponse()
		{
		}

		public UpdateBookmarkResponse(SyncDifference<Bookmark> bookmarks)
		{
			// A null argument leaves Bookmarks null, which later makes Items empty.
			if (bookmarks != null)
				Bookmarks = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(bookmarks);
		}

		public UpdateBookmarkResponse(UpdateBookmarkResponse x) : this(x.Bookmarks)
		{
		}

		static UpdateBookmarkResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpdateBookmarkResponse), (RecordTypeInfo)new ComplexTypeInfo(typeof(UpdateBookmarkResponse), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(SyncDifference<Bookmark>), "bookmarks", 0)
			}, 969875347, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static UpdateBookmarkResponse New()
		{
			return new UpdateBookmarkResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return Bookmarks;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			Bookmarks = (SyncDifference<Bookmark>)value;
		}

		System.Collections.Generic.IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields zero items when Bookmarks is null and exactly one otherwise. The sequence
				// is built lazily, so it reflects Bookmarks at enumeration time, not at the moment
				// Items was read.
				if (Bookmarks != null)
					yield return new SyncDifferenceItem("Bookmarks", Bookmarks);
			}
		}
	}
}
