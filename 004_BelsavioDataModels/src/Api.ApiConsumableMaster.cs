/*
 * Requests consumable masters from "/Master/getConsumableMasters" through the shared client,
 * passing the cancellation token and progress reporter straight on to the post.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetConsumableMastersResponse> GetConsumableMasters(GetConsumableMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetConsumableMasters", arg);
            // Starts as null so the finally hook receives null whenever the post fails before a
            // response is assigned.
            GetConsumableMastersResponse res = null;
            try
            {
                res = await _client.Post<GetConsumableMastersRequest, GetConsumableMastersResponse>("GetConsumableMasters", "/Master/getConsumableMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("GetConsumableMasters", res);
            }
            return res;
        }
    }
}
