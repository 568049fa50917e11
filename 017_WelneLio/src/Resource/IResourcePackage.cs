/*
 * Loads resources from a package, either one by name and type or all of one type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    public interface IResourcePackage
    {
        Task<object> LoadAsync(string name, Type type);

        Task<IEnumerable<object>> LoadAllAsync(Type type);
    }
}
