/*
 * Fetches city-place masters by posting the request to "/Master/getCityPlaceMasters", reporting
 * the call to OnRequest before sending and to OnResponse afterwards.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetCityPlaceMastersResponse> GetCityPlaceMasters(GetCityPlaceMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetCityPlaceMasters", arg);
            GetCityPlaceMastersResponse res = null;
            try
            {
                // ConfigureAwait(false) lets the rest of the method, including the finally hook,
                // run without resuming on the captured synchronization context.
                res = await _client.Post<GetCityPlaceMastersRequest, GetCityPlaceMastersResponse>("GetCityPlaceMasters", "/Master/getCityPlaceMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("GetCityPlaceMasters", res);
            }
            return res;
        }
    }
}
