/*
 * Lists the ways a field object can change: none, remove, or update.
 */
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.Field.DataModels
{
    public enum FieldObjectChangeMethod
    {
        None,
        Remove,
        Update
    }
}
