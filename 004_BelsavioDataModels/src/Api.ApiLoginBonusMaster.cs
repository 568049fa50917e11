/*
 * Posts a login-bonus-master request to "/Master/getLoginBonusMasters" and returns the response,
 * reporting the call to OnRequest beforehand and to OnResponse afterwards.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api
    {
        public async Task<GetLoginBonusMastersResponse> GetLoginBonusMasters(GetLoginBonusMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetLoginBonusMasters", arg);
            GetLoginBonusMastersResponse res = null;
            try
            {
                res = await _client.Post<GetLoginBonusMastersRequest, GetLoginBonusMastersResponse>("GetLoginBonusMasters", "/Master/getLoginBonusMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("GetLoginBonusMasters", res);
            }
            // Reached only when the post finished without throwing; failures and cancellations
            // leave through the finally block with their exception instead.
            return res;
        }
    }
}
