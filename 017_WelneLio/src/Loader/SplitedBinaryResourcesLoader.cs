/*
 * Byte-array merge step: awaits the first part, then the second, and returns their bytes
 * concatenated with the first part's bytes in front.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace WelneLio.Loader {
    public class SplitedBinaryResourcesLoader : MergeResourceLoader<byte[]> {
        public SplitedBinaryResourcesLoader(IResourceLoader<byte[]> loader, IResourceLoader<byte[]> nextLoader) : base(loader, nextLoader) { }

        async protected override Task<byte[]> Merge(Task<byte[]> t1, Task<byte[]> t2) {
            var buf1 = await t1;
            var buf2 = await t2;
            return buf1.Concat(buf2).ToArray();
        }
    }
}
