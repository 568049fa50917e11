/*
 * Adds shorter overloads for ColosseumApi calls. Each one forwards to the full method and fills in
 * an unset CancellationToken and a null progress reporter when those are not passed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
	public static class ColosseumApiExtensions
	{
		public static Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(this ColosseumApi api, SynchronizeColosseumTeleportRequest arg) => api.SynchronizeColosseumTeleportAsync(arg, default(CancellationToken), null);
		/// <summary>
		/// Builds the request from the login token alone, so callers need not construct
		/// SynchronizeColosseumTeleportRequest themselves; the cancel overload below follows the
		/// same pattern.
		/// </summary>
		public static Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(this ColosseumApi api, string loginToken, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) => api.SynchronizeColosseumTeleportAsync(new SynchronizeColosseumTeleportRequest(loginToken), ct, progress);
		public static Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(this ColosseumApi api, CancelColosseumTeleportRequest arg) => api.CancelColosseumTeleportAsync(arg, default(CancellationToken), null);
		public static Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(this ColosseumApi api, string loginToken, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) => api.CancelColosseumTeleportAsync(new CancelColosseumTeleportRequest(loginToken), ct, progress);
		/// <summary>
		/// Takes no request object; only the token and progress defaults are supplied.
		/// </summary>
		public static Task<ReturnFromColosseumResponse> ReturnFromColosseumAsync(this ColosseumApi api) => api.ReturnFromColosseumAsync(default(CancellationToken), null);
	}
}
