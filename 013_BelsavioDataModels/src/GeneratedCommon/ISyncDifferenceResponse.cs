using System.Collections.Generic;

namespace GeneratedCommon.Repository
{
    /// <summary>
    /// A response carrying differences for the SyncRepository, one item per changed property.
    /// </summary>
    public interface ISyncDifferenceResponse
    {
        IEnumerable<SyncDifferenceItem> Items { get; }
    }

    /// <summary>
    /// The difference of one SyncRepository property, named as the server names it.
    /// </summary>
    public class SyncDifferenceItem
    {
        public string PropertyName { get; }
        public object Difference { get; }

        public SyncDifferenceItem(string propertyName, object difference)
        {
            PropertyName = propertyName;
            Difference = difference;
        }
    }

    /// <summary>
    /// The notifications that applying one property's sync held back; disposing sends them.
    /// </summary>
    public class SyncNotification : System.IDisposable
    {
        readonly GeneratedCommon.Common.ActionDisposable[] _disposables;

        public string PropertyName { get; }

        public SyncNotification(string propertyName, GeneratedCommon.Common.ActionDisposable[] disposables)
        {
            PropertyName = propertyName;
            _disposables = disposables;
        }

        public void Dispose()
        {
            foreach (var d in _disposables) d.Dispose();
        }
    }

    public static class SyncDifferenceExtensions
    {
        public static IEnumerable<SyncDifferenceItem> GetSyncDifferenceItems(this ISyncDifferenceResponse response) =>
            response.Items;
    }
}
