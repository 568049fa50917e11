/*
 * Converts an optional Id to an Identity, mapping null to default(Identity).
 */
using GeneratedCommon.CommonTypes;

namespace WelneLio.Inventories
{
    public static class IdExtensions
    {
        public static Identity ToIdentity<T>(this Id<T>? id)
        {
            return id == null ? default(Identity) : id.Value.ToIdentity();
        }
    }
}
