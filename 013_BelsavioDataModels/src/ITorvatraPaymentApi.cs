/*
 * One payment call that fetches a fulfil result by request and awaits GetFulfillResultResponse.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface ITorvatraPaymentApi {
		Task<GetFulfillResultResponse> GetFulfillResultAsync(GetFulfillResultRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
