using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// One instance per repository.
    /// </summary>
    public class SingletonAttribute : Attribute
    {
    }
}
