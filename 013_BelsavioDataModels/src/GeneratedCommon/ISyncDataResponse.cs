using System.Collections.Generic;

namespace GeneratedCommon.Repository
{
    /// <summary>
    /// A response carrying whole data for the SyncRepository, one item per property it replaces.
    /// </summary>
    public interface ISyncDataResponse
    {
        IEnumerable<SyncDataItem> Items { get; }
    }

    /// <summary>
    /// The whole data of one SyncRepository property, named as the server names it.
    /// </summary>
    public class SyncDataItem
    {
        public string PropertyName { get; }
        public object Item { get; }

        public SyncDataItem(string propertyName, object item)
        {
            PropertyName = propertyName;
            Item = item;
        }
    }

    /// <summary>
    /// A response carrying the whole SyncResult.
    /// </summary>
    public interface ISyncResultResponse<T>
    {
        T SyncResult { get; }
    }
}
