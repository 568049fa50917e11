/*
 * Same scheme as the int generator with a long counter: stored at startId minus one and
 * incremented atomically, so startId 100 yields 100, 101, 102.
 */
using System.Threading;
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public struct IncrementalLongIdentityGenerator : IIdentityGenerator, IIdentityGenerator<long>
    {
        private long _id;
        public IncrementalLongIdentityGenerator(long startId)
        {
            _id = startId - 1;
        }

        Identity IIdentityGenerator.Generate()
        {
            return Generate().ToIdentity();
        }

        public long Generate()
        {
            return Interlocked.Increment(ref _id);
        }
    }
}
