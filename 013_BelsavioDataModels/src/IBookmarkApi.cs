/*
 * Bookmark add, remove and update calls; each sends its own request type and awaits a matching
 * response, with an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IBookmarkApi {
		Task<AddBookmarkResponse> AddBookmarkAsync(AddBookmarkRequest arg, CancellationToken ct = default(CancellationToken));
		Task<RemoveBookmarkResponse> RemoveBookmarkAsync(RemoveBookmarkRequest arg, CancellationToken ct = default(CancellationToken));
		Task<UpdateBookmarkResponse> UpdateBookmarkAsync(UpdateBookmarkRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
