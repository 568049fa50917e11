/*
 * City building calls for create, upgrade, delete and move, plus two read calls; every call sends
 * one request object and awaits a typed response.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface ICityApi {
		Task<CreateBuildingResponse> CreateBuildingAsync(CreateBuildingRequest arg, CancellationToken ct = default(CancellationToken));
		Task<UpgradeBuildingResponse> UpgradeBuildingAsync(UpgradeBuildingRequest arg, CancellationToken ct = default(CancellationToken));
		Task<DeleteBuildingResponse> DeleteBuildingAsync(DeleteBuildingRequest arg, CancellationToken ct = default(CancellationToken));
		Task<MoveBuildingResponse> MoveBuildingAsync(MoveBuildingRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// ReadCityWalkerAsync and ReadCityBonusSneakerAsync follow the same pattern, each with its
		/// own request and response types.
		/// </summary>
		Task<ReadCityWalkerResponse> ReadCityWalkerAsync(ReadCityWalkerRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(ReadCityBonusSneakerRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
