/*
 * Atomic counter of consecutive ints. Because it is a struct, every copy, including one boxed as
 * IIdentityGenerator, keeps its own counter.
 */
using System.Threading;
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public struct IncrementalIntIdentityGenerator : IIdentityGenerator, IIdentityGenerator<int>
    {
        private int _id;
        public IncrementalIntIdentityGenerator(int startId)
        {
            _id = startId - 1;
        }

        Identity IIdentityGenerator.Generate()
        {
            return Generate().ToIdentity();
        }

        public int Generate()
        {
            // Wraps from int.MaxValue to int.MinValue without throwing.
            return Interlocked.Increment(ref _id);
        }
    }
}
