/*
 * Adds users to or removes them from the blacklist through IBlacklistApi. A prebuilt request is
 * sent with CancellationToken.None and null progress, while the userId overloads build
 * AddBlacklistRequest or RemoveBlacklistRequest and forward the caller's token and progress.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class IBlacklistApiExtensions {
		public static Task<AddBlacklistResponse> AddBlacklistAsync(this IBlacklistApi api, AddBlacklistRequest arg)
		=> api.AddBlacklistAsync(arg, default, null);

		public static Task<AddBlacklistResponse> AddBlacklistAsync(this IBlacklistApi api,  int userId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.AddBlacklistAsync(new AddBlacklistRequest(userId), ct, progress);

		public static Task<RemoveBlacklistResponse> RemoveBlacklistAsync(this IBlacklistApi api, RemoveBlacklistRequest arg)
		=> api.RemoveBlacklistAsync(arg, default, null);

		public static Task<RemoveBlacklistResponse> RemoveBlacklistAsync(this IBlacklistApi api,  int userId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.RemoveBlacklistAsync(new RemoveBlacklistRequest(userId), ct, progress);
	}
}
