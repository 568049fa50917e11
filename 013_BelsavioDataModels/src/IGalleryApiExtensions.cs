/*
 * Gallery helpers that wrap gallery type arguments in requests and forward them to IGalleryApi.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IGalleryApiExtensions
    {
        /// <summary>
        /// Accepts several gallery types at once, while GetGalleryItemsAsync takes a single
        /// nullable type.
        /// </summary>
        public static Task<GetEachGradeGalleryItemsCountsResponse> GetEachGradeGalleryItemsCountsAsync(this IGalleryApi api, int[] galleryMasterTypes = null, CancellationToken ct = default(CancellationToken)) => api.GetEachGradeGalleryItemsCountsAsync(new GetEachGradeGalleryItemsCountsRequest(galleryMasterTypes), ct);

        public static Task<GetGalleryItemsResponse> GetGalleryItemsAsync(this IGalleryApi api, int? galleryMasterType = null, CancellationToken ct = default(CancellationToken)) => api.GetGalleryItemsAsync(new GetGalleryItemsRequest(galleryMasterType), ct);

    }
}
