/*
 * Building and city-object helpers over ICityApi. Each packs its arguments into the matching
 * request, in parameter order, and forwards it with the cancellation token.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class ICityApiExtensions
    {
        /// <summary>
        /// instantly defaults to false, as it does for the upgrade and delete calls, and placeId
        /// and masterId default to 0.
        /// </summary>
        public static Task<CreateBuildingResponse> CreateBuildingAsync(this ICityApi api, int placeId = default(int), int masterId = default(int), bool instantly = default(bool), CancellationToken ct = default(CancellationToken)) => api.CreateBuildingAsync(new CreateBuildingRequest(placeId, masterId, instantly), ct);

        public static Task<UpgradeBuildingResponse> UpgradeBuildingAsync(this ICityApi api, int placeId = default(int), bool instantly = default(bool), CancellationToken ct = default(CancellationToken)) => api.UpgradeBuildingAsync(new UpgradeBuildingRequest(placeId, instantly), ct);

        public static Task<DeleteBuildingResponse> DeleteBuildingAsync(this ICityApi api, int placeId = default(int), bool instantly = default(bool), CancellationToken ct = default(CancellationToken)) => api.DeleteBuildingAsync(new DeleteBuildingRequest(placeId, instantly), ct);

        /// <summary>
        /// The source place comes before the target place, so swapping the arguments swaps the
        /// request's fields.
        /// </summary>
        public static Task<MoveBuildingResponse> MoveBuildingAsync(this ICityApi api, int sourcePlaceId = default(int), int targetPlaceId = default(int), CancellationToken ct = default(CancellationToken)) => api.MoveBuildingAsync(new MoveBuildingRequest(sourcePlaceId, targetPlaceId), ct);

        /// <summary>
        /// Walkers and bonus sneakers are read by id through separate request types.
        /// </summary>
        public static Task<ReadCityWalkerResponse> ReadCityWalkerAsync(this ICityApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.ReadCityWalkerAsync(new ReadCityWalkerRequest(id), ct);

        public static Task<ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(this ICityApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.ReadCityBonusSneakerAsync(new ReadCityBonusSneakerRequest(id), ct);

    }
}
