/*
 * Wraps one bookmark sync difference as a response record, exposes it by field index, registers
 * its layout once in the static constructor and reports it as a sync item only when it is set. It
 * holds no repositories and does not implement IDependent.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveBookmarkResponse : IRecordAccessor, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public SyncDifference<Bookmark> Bookmarks { get; set; }
        public RemoveBookmarkResponse()
        {
        }
        /// <summary>
        /// A null argument leaves Bookmarks null; otherwise the stored value is whatever DeepClone
        /// returns.
        /// </summary>
        public RemoveBookmarkResponse(SyncDifference<Bookmark> bookmarks)
        {
            if (bookmarks != null)
                Bookmarks = bookmarks.DeepClone();
        }
        /// <summary>
        /// x must be non-null; its Bookmarks goes through the constructor above, including its null
        /// check.
        /// </summary>
        public RemoveBookmarkResponse(RemoveBookmarkResponse x) : this((SyncDifference<Bookmark>)(x.Bookmarks))
        {
        }
        static RemoveBookmarkResponse()
        {
            TypeRepository.Register(typeof(RemoveBookmarkResponse), new ComplexTypeInfo(typeof(RemoveBookmarkResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(SyncDifference<Bookmark>), "bookmarks", 0)}, 570476857, () => (new RemoveBookmarkResponse()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return Bookmarks;
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            case 0: Bookmarks = (SyncDifference<Bookmark>)value; break;
            }
        }
		IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
                // Yields nothing when Bookmarks is null, otherwise one item named "Bookmarks"
                // holding that object.
                if (Bookmarks != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Bookmarks", Bookmarks);
			}
		}
    }
}
