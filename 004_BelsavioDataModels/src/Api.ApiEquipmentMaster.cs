/*
 * Retrieves equipment masters by posting the request to "/Master/getEquipmentMasters" through the
 * shared client, with the OnRequest and OnResponse hooks around the call.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetEquipmentMastersResponse> GetEquipmentMasters(GetEquipmentMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // This is called before the try block, so if this hook throws, no post is sent and
            // OnResponse is not called.
            OnRequest("GetEquipmentMasters", arg);
            GetEquipmentMastersResponse res = null;
            try
            {
                res = await _client.Post<GetEquipmentMastersRequest, GetEquipmentMastersResponse>("GetEquipmentMasters", "/Master/getEquipmentMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("GetEquipmentMasters", res);
            }
            return res;
        }
    }
}
