/*
 * Declares the job service calls as an asynchronous contract. Each member returns a Task of its
 * own response type and takes a CancellationToken and an IProgress<float> reporter. Every member
 * except SynchronizeJobCompletionAsync also takes a request object ahead of those two parameters.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// All five members share the same two trailing parameters, so a caller can cancel through ct
    /// and watch float progress through progress in the same way for any job call.
    /// </summary>
    public interface IJobApi
    {
        /// <summary>
        /// アライアンスヘルプを依頼します。
        /// </summary>
        Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(RequestAllianceHelpRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ジョブをキャンセルします。
        /// </summary>
        Task<CancelJobResponse> CancelJobAsync(CancelJobRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ワープゲートを使って、ジョブを即完成させます。
        /// </summary>
        Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(CompleteJobInstantlyRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ジョブの完了に必要なワープゲートの数を返します。
        /// </summary>
        Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(GetJobCompletionInfoRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// ジョブとユーザーの同期を行う
        /// </summary>
        Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletionAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
