/*
 * Builds job requests for alliance help, cancellation, instant completion and completion info from
 * plain ints. Each method forwards the request with the cancellation token to IJobApi's request
 * overload and returns that task unchanged.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    /// <summary>
    /// CancelJobAsync and GetJobCompletionInfoAsync also send a discriminator, which is 0 when
    /// omitted. For example, CancelJobAsync(id: 5) builds CancelJobRequest(5, 0). Named-argument
    /// callers must match each parameter name, which is jobId in some methods and id in others.
    /// </summary>
    public static class IJobApiExtensions
    {
        /// <summary>
        /// ジョブへの救援要請依頼。
        /// </summary>
        public static Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(
            this IJobApi api,
            int jobId = default,
            System.Threading.CancellationToken ct = default)
            => api.RequestAllianceHelpAsync(
                new RequestAllianceHelpRequest(jobId),
                ct: ct);

        /// <summary>
        /// ジョブの取消。
        /// </summary>
        public static Task<CancelJobResponse> CancelJobAsync(
            this IJobApi api,
            int id = default,
            int discriminator = default,
            System.Threading.CancellationToken ct = default)
            => api.CancelJobAsync(
                new CancelJobRequest(id, discriminator),
                ct: ct);

        /// <summary>
        /// CompleteJobInstantly。
        /// </summary>
        public static Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(
            this IJobApi api,
            int id = default,
            System.Threading.CancellationToken ct = default)
            => api.CompleteJobInstantlyAsync(
                new CompleteJobInstantlyRequest(id),
                ct: ct);

        /// <summary>
        /// ジョブ完了情報取得。
        /// </summary>
        public static Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(
            this IJobApi api,
            int jobId = default,
            int discriminator = default,
            System.Threading.CancellationToken ct = default)
            => api.GetJobCompletionInfoAsync(
                new GetJobCompletionInfoRequest(jobId, discriminator),
                ct: ct);

    }
}
