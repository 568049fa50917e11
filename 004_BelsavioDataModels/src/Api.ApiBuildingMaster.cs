/*
 * Posts a building-master request to "/Master/getBuildingMasters" through the shared client, with
 * the OnRequest and OnResponse hooks around the call.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetBuildingMastersResponse> GetBuildingMasters(GetBuildingMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetBuildingMasters", arg);
            GetBuildingMastersResponse res = null;
            try
            {
                res = await _client.Post<GetBuildingMastersRequest, GetBuildingMastersResponse>("GetBuildingMasters", "/Master/getBuildingMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Because this is in finally, it runs even if the post throws or is cancelled; res
                // is then still null, and the exception continues to the caller.
                OnResponse("GetBuildingMasters", res);
            }
            return res;
        }
    }
}
