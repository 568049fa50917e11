/*
 * Wraps the IBookmarkApi calls for adding, removing and updating bookmarks. Prebuilt requests go
 * out with no cancellation or progress; the field-wise overloads build the request in parameter
 * order.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class IBookmarkApiExtensions {
		public static Task<AddBookmarkResponse> AddBookmarkAsync(this IBookmarkApi api, AddBookmarkRequest arg)
		=> api.AddBookmarkAsync(arg, default, null);

		public static Task<AddBookmarkResponse> AddBookmarkAsync(this IBookmarkApi api,  string name, BookmarkType type, GlobalPosition position, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.AddBookmarkAsync(new AddBookmarkRequest(name, type, position), ct, progress);

		public static Task<RemoveBookmarkResponse> RemoveBookmarkAsync(this IBookmarkApi api, RemoveBookmarkRequest arg)
		=> api.RemoveBookmarkAsync(arg, default, null);

		public static Task<RemoveBookmarkResponse> RemoveBookmarkAsync(this IBookmarkApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.RemoveBookmarkAsync(new RemoveBookmarkRequest(id), ct, progress);

		public static Task<UpdateBookmarkResponse> UpdateBookmarkAsync(this IBookmarkApi api, UpdateBookmarkRequest arg)
		=> api.UpdateBookmarkAsync(arg, default, null);

		/// <summary>
		/// The update request carries id, name and type but has no position parameter, unlike
		/// AddBookmarkAsync, which takes a GlobalPosition.
		/// </summary>
		public static Task<UpdateBookmarkResponse> UpdateBookmarkAsync(this IBookmarkApi api,  int id, string name, BookmarkType type, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.UpdateBookmarkAsync(new UpdateBookmarkRequest(id, name, type), ct, progress);
	}
}
