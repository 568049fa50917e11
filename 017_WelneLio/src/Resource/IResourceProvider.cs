using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// リソースを提供するためのインターフェース。
    /// 実装クラスはファイルや、アセットストア、クラウドなどからリソースを読み込みます。
    /// </summary>
    public interface IResourceProvider : IDisposable
    {
        /// <summary>
        /// リソースを読み込みます。
        /// </summary>
        Task<T> LoadAsync<T>(string path);

        /// <summary>
        /// 指定されたパス上にある指定された型のリソースをすべて読み込みます。
        /// </summary>
        Task<IEnumerable<T>> LoadAllAsync<T>(string path);
    }
}
