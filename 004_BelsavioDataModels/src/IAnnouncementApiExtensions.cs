/*
 * Shortcut overloads for IAnnouncementApi: listing outlines, reading one announcement by id, and
 * incrementing a collaboration counter by id. The prebuilt-request and no-argument forms pass
 * CancellationToken.None and null progress. The id forms wrap the id in their request type and
 * forward the caller's token and progress.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class IAnnouncementApiExtensions {
		public static Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(this IAnnouncementApi api)
		=> api.GetAnnouncementOutlinesAsync(default, null);

		public static Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(this IAnnouncementApi api, GetAnnouncementDetailRequest arg)
		=> api.GetAnnouncementDetailAsync(arg, default, null);

		public static Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(this IAnnouncementApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetAnnouncementDetailAsync(new GetAnnouncementDetailRequest(id), ct, progress);

		/// <summary>
		/// Exposed as plain Task, while the id overload returns Task&lt;Null&gt; from the same
		/// interface method.
		/// </summary>
		public static Task IncrementCollaborationCounterAsync(this IAnnouncementApi api, IncrementCollaborationCounterRequest arg)
		=> api.IncrementCollaborationCounterAsync(arg, default, null);

		public static Task<Null> IncrementCollaborationCounterAsync(this IAnnouncementApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.IncrementCollaborationCounterAsync(new IncrementCollaborationCounterRequest(id), ct, progress);
	}
}
