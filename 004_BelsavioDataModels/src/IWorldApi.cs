/*
 * Declares the world list call, which takes only a CancellationToken and a progress reporter.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public interface IWorldApi
    {
        /// <summary>
        /// ワールド一覧を取得する。
        /// </summary>
        Task<GetWorldsResponse> GetWorldsAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
