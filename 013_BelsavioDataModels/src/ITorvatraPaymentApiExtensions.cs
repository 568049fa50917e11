/*
 * Wraps a payment id string in a GetFulfillResultRequest and forwards it to ITorvatraPaymentApi
 * with the cancellation token.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class ITorvatraPaymentApiExtensions
    {
        public static Task<GetFulfillResultResponse> GetFulfillResultAsync(this ITorvatraPaymentApi api, string paymentId = null, CancellationToken ct = default(CancellationToken)) => api.GetFulfillResultAsync(new GetFulfillResultRequest(paymentId), ct);

    }
}
