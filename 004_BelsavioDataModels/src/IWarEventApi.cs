/*
 * Declares the war event update call, which takes no request object, only a CancellationToken and
 * a progress reporter.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels
{
    public interface IWarEventApi
    {
        /// <summary>
        /// 戦イベントを新しい情報に更新します。
        /// </summary>
        Task<UpdateWarEventResponse> UpdateWarEventAsync(CancellationToken ct, IProgress<float> progress);
    }
}
