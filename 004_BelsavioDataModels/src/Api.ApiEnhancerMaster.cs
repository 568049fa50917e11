/*
 * Posts an enhancer-master request to "/Master/getEnhancerMasters" and returns the awaited
 * response, with the OnRequest and OnResponse hooks around the call.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetEnhancerMastersResponse> GetEnhancerMasters(GetEnhancerMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetEnhancerMasters", arg);
            GetEnhancerMastersResponse res = null;
            try
            {
                res = await _client.Post<GetEnhancerMastersRequest, GetEnhancerMastersResponse>("GetEnhancerMasters", "/Master/getEnhancerMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Because this is in finally, it runs when the post completes, throws or is
                // cancelled, matching the OnRequest call made before the try.
                OnResponse("GetEnhancerMasters", res);
            }
            return res;
        }
    }
}
