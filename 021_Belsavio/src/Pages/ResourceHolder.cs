using System;
using System.Collections.Generic;

namespace Belsavio.Pages
{
    /// <summary>
    /// Resources of the scene by name: each is made anew when asked for.
    /// </summary>
    public class ResourceHolder
    {
        readonly Dictionary<string, Func<object>> _resources = new Dictionary<string, Func<object>>();

        public ResourceHolder Add(string name, Func<object> create)
        {
            _resources[name] = create;
            return this;
        }

        public T GetResourceComponent<T>(string name)
        {
            return (T)_resources[name]();
        }
    }
}
