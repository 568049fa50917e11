/*
 * Declares the alliance and announcement call contracts. Each call returns a Task of the server's
 * response and accepts cancellation and progress reporting.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MessagePack;
using UnionSharedLibraries.Exceptions;

namespace Belsavio.DataModels
{
    public partial interface IAllianceApi
    {
        /// <summary>
        /// In Api, cancelling ct before the shared lock is obtained stops the call before anything
        /// is posted.
        /// </summary>
        Task<GetAllianceBoardItemsResponse> GetAllianceBoardItems(CancellationToken ct = default, IProgress<float>? progress = null);
        /// <summary>
        /// The result is typed Null, so callers await it only to learn whether it completed or
        /// failed.
        /// </summary>
        Task<Null> NotifyAllianceBoardItem(NotifyAllianceBoardItemRequest arg, CancellationToken ct = default, IProgress<float>? progress = null);
        Task<GetAllianceMissionsResponse> GetAllianceMissions(CancellationToken ct = default, IProgress<float>? progress = null);
        Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistories(CancellationToken ct = default, IProgress<float>? progress = null);
        Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResult(ReadAllianceMissionResultRequest arg, CancellationToken ct = default, IProgress<float>? progress = null);
    }
}

namespace Belsavio.DataModels
{
    public partial interface IAnnouncementApi
    {
        Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlines(CancellationToken ct = default, IProgress<float>? progress = null);
    }
}
