/*
 * Contract for a generator that produces a new Identity value on each call.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public interface IIdentityGenerator
    {
        Identity Generate();
    }
}
