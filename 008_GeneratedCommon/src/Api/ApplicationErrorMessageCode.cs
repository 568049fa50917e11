/*
 * Names the kinds of message codes an application error can carry: any, disconnected or update
 * required.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Api
{
    public enum ApplicationErrorMessageCode
    {
        Any,
        Disconnected,
        UpdateRequired,
    }
}
