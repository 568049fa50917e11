/*
 * Exposes a Type through its DataContextType property.
 */
using System;

namespace WelneLio
{
    public interface IDataContextType
    {
        Type DataContextType { get; }
    }
}
