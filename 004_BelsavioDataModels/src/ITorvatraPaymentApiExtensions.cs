/*
 * Fetches a fulfil result from ITorvatraPaymentApi, either from a ready request sent with
 * CancellationToken.None and null progress, or from a paymentId string wrapped in a new request.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	/// <summary>
	/// Payment-result overload forwarding to ITorvatraPaymentApi.
	/// </summary>
	public static class ITorvatraPaymentApiExtensions {
		public static Task<GetFulfillResultResponse> GetFulfillResultAsync(this ITorvatraPaymentApi api, GetFulfillResultRequest arg)
		=> api.GetFulfillResultAsync(arg, default, null);

		public static Task<GetFulfillResultResponse> GetFulfillResultAsync(this ITorvatraPaymentApi api,  string paymentId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetFulfillResultAsync(new GetFulfillResultRequest(paymentId), ct, progress);
	}
}
