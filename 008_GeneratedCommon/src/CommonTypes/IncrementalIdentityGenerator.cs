/*
 * Hands out consecutive Id<T> values beginning at startId, incrementing atomically with
 * Interlocked.
 */
using System.Threading;
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public struct IncrementalIdentityGenerator<T> : IIdentityGenerator, IIdentityGenerator<Id<T>>
    {
        private int _id;
        public IncrementalIdentityGenerator(Id<T> startId)
        {
            // The counter is stored one below the start, so the first Generate returns startId; a
            // default instance starts at 1.
            _id = startId.Value - 1;
        }

        Identity IIdentityGenerator.Generate()
        {
            return Generate().ToIdentity();
        }

        public Id<T> Generate()
        {
            return (Id<T>)Interlocked.Increment(ref _id);
        }
    }
}
