/*
 * Resource provider that can also write an object to a path asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// 読み込みとともに書き込みが可能なインターフェースを提供します。
    /// </summary>
    public interface IWritableResourceProvider : IResourceProvider, IDisposable
    {
        Task WriteAsync(string path, object obj);
    }
}
