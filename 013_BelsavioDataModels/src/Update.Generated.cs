/*
 * Adds IUpdateApi overloads that build a PollRequest from an array of read chat ids or a
 * SynchronizeStatusRequest from an id string, then forward it with the cancellation token. Both
 * arguments default to null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public static class IUpdateApiExtensions
	{
		public static Task<PollResponse> PollAsync(this IUpdateApi api, ChatId[] readIds = null, CancellationToken ct = default(CancellationToken))
		{
			return api.PollAsync(new PollRequest(readIds), ct);
		}

		public static Task<SynchronizeStatusResponse> SynchronizeStatusAsync(this IUpdateApi api, String id = null, CancellationToken ct = default(CancellationToken))
		{
			return api.SynchronizeStatusAsync(new SynchronizeStatusRequest(id), ct);
		}
	}
}
