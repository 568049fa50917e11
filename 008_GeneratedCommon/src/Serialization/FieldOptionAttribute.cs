using System;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// Marks a record field that carries serialization options beside it (e.g. MessagePackRequired).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class FieldOptionAttribute : Attribute
    {
    }
}
