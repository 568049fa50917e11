/*
 * Contract for a generator that produces a new value of type T.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public interface IIdentityGenerator<T>
    {
        T Generate();
    }
}
