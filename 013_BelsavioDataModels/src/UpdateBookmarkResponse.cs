/*
 * Returns the changed set of bookmarks as a single SyncDifference field, registered with
 * TypeRepository at index 0 and read or written through Get and Set. It also lists that difference
 * through ISyncDifferenceResponse.Items, which presents the field to code that works with that
 * interface.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public struct UpdateBookmarkResponse : IRecordAccessor, IRecordNumberAccessor, ISyncDifferenceResponse
    {
        public SyncDifference<Bookmark> Bookmarks { get; set; }

        public UpdateBookmarkResponse(SyncDifference<Bookmark> bookmarks)
        {
            Bookmarks = bookmarks;
        }

        static UpdateBookmarkResponse()
        {
            TypeRepository.Register(typeof(UpdateBookmarkResponse), new ComplexTypeInfo(
                typeof(UpdateBookmarkResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifference<Bookmark>), "bookmarks", 0, false),
                },
                1814779180,
                () => new UpdateBookmarkResponse(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Bookmarks;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // There are no numeric fields, so every index yields default(Number).
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Any value that is not a SyncDifference of Bookmark makes the cast throw; null is
                // stored as is.
                case 0: Bookmarks = (SyncDifference<Bookmark>)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Yields nothing when Bookmarks is null, and otherwise one item whose name comes
                // from nameof, so it is "Bookmarks" and not the serialized name "bookmarks".
                // Because this is an iterator in a struct, the struct is copied when the getter is
                // called, so that sequence does not see later changes to Bookmarks.
                if (Bookmarks != null) yield return new SyncDifferenceItem(nameof(Bookmarks), Bookmarks);
            }
        }
    }
}
