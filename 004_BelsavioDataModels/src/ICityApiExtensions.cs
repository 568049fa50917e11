/*
 * Forwards building commands to ICityApi: create, upgrade, delete and move buildings, and read a
 * city walker or bonus sneaker by id. Overloads that take a request send it with
 * CancellationToken.None and null progress. The others build the request from their parameters in
 * order and forward the caller's token and progress.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class ICityApiExtensions {
		public static Task<CreateBuildingResponse> CreateBuildingAsync(this ICityApi api, CreateBuildingRequest arg)
		=> api.CreateBuildingAsync(arg, default, null);

		/// <summary>
		/// instantly is passed straight through in CreateBuildingRequest(placeId, masterId,
		/// instantly). placeId and masterId are both int, so their order at the call site matters.
		/// </summary>
		public static Task<CreateBuildingResponse> CreateBuildingAsync(this ICityApi api,  int placeId, int masterId, bool instantly, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.CreateBuildingAsync(new CreateBuildingRequest(placeId, masterId, instantly), ct, progress);

		public static Task<UpgradeBuildingResponse> UpgradeBuildingAsync(this ICityApi api, UpgradeBuildingRequest arg)
		=> api.UpgradeBuildingAsync(arg, default, null);

		/// <summary>
		/// Upgrade and delete share the (placeId, instantly) shape, so only the method name tells
		/// the two requests apart.
		/// </summary>
		public static Task<UpgradeBuildingResponse> UpgradeBuildingAsync(this ICityApi api,  int placeId, bool instantly, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.UpgradeBuildingAsync(new UpgradeBuildingRequest(placeId, instantly), ct, progress);

		public static Task<DeleteBuildingResponse> DeleteBuildingAsync(this ICityApi api, DeleteBuildingRequest arg)
		=> api.DeleteBuildingAsync(arg, default, null);

		public static Task<DeleteBuildingResponse> DeleteBuildingAsync(this ICityApi api,  int placeId, bool instantly, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.DeleteBuildingAsync(new DeleteBuildingRequest(placeId, instantly), ct, progress);

		public static Task<MoveBuildingResponse> MoveBuildingAsync(this ICityApi api, MoveBuildingRequest arg)
		=> api.MoveBuildingAsync(arg, default, null);

		/// <summary>
		/// sourcePlaceId comes before targetPlaceId. Both are int, so swapping them compiles and
		/// moves the building the other way.
		/// </summary>
		public static Task<MoveBuildingResponse> MoveBuildingAsync(this ICityApi api,  int sourcePlaceId, int targetPlaceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.MoveBuildingAsync(new MoveBuildingRequest(sourcePlaceId, targetPlaceId), ct, progress);

		public static Task<ReadCityWalkerResponse> ReadCityWalkerAsync(this ICityApi api, ReadCityWalkerRequest arg)
		=> api.ReadCityWalkerAsync(arg, default, null);

		public static Task<ReadCityWalkerResponse> ReadCityWalkerAsync(this ICityApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ReadCityWalkerAsync(new ReadCityWalkerRequest(id), ct, progress);

		public static Task<ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(this ICityApi api, ReadCityBonusSneakerRequest arg)
		=> api.ReadCityBonusSneakerAsync(arg, default, null);

		/// <summary>
		/// The walker and bonus-sneaker reads each wrap a single int id in their own request type.
		/// </summary>
		public static Task<ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(this ICityApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ReadCityBonusSneakerAsync(new ReadCityBonusSneakerRequest(id), ct, progress);
	}
}
