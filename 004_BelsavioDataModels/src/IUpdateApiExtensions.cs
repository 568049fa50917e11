/*
 * Shorter call forms for IUpdateApi: polling with a set of read chat ids, plus full sync and time
 * sync calls that need no arguments. Each overload without a token passes a never-cancelled token
 * and no progress reporter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
    public static class IUpdateApiExtensions {
        public static Task<PollResponse> PollAsync(this IUpdateApi api, PollRequest arg) => api.PollAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// The readIds sequence is wrapped in a PollRequest, and the caller's token and progress
        /// pass through.
        /// </summary>
        public static Task<PollResponse> PollAsync(this IUpdateApi api, IEnumerable<ChatId> readIds, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.PollAsync(new Belsavio.DataModels.PollRequest(readIds), ct, progress);
        /// <summary>
        /// Neither sync call has a request body, so this overload supplies only the token and the
        /// progress argument.
        /// </summary>
        public static Task<SynchronizeResponse> SynchronizeAsync(this IUpdateApi api) => api.SynchronizeAsync(new CancellationToken(), null);
        public static Task<SynchronizeTimeResponse> SynchronizeTimeAsync(this IUpdateApi api) => api.SynchronizeTimeAsync(new CancellationToken(), null);
    }
}
