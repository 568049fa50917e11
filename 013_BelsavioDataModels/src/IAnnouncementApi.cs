/*
 * Announcement calls: outlines with no argument, details per request, and a collaboration counter
 * increment.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	/// <summary>
	/// IncrementCollaborationCounterAsync returns only Null, signalling completion.
	/// </summary>
	public interface IAnnouncementApi {
		Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Detail takes its own request object, so a single announcement can be looked up after the
		/// outlines are listed.
		/// </summary>
		Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(GetAnnouncementDetailRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> IncrementCollaborationCounterAsync(IncrementCollaborationCounterRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
