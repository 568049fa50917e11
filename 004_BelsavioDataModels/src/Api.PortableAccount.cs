
/*
 * Sends portable-account and profile-comment requests through the shared _client, one HTTP POST
 * per method, each pairing a request type with its response type and a fixed path. Every method
 * here follows the same sequence: announce the call with OnRequest, wait on the shared _lock,
 * post, release the lock, then report the outcome with OnResponse. Because all five methods wait
 * on the same _lock, their posts run one at a time rather than overlapping. OnResponse runs in a
 * finally block, so it fires after every attempt, including cancelled or failed ones.
 */
namespace Belsavio.DataModels
{
    /// <summary>API</summary>
    public partial class Api
    {
        /// <summary>シリアル登録を行う</summary>
        public async global::System.Threading.Tasks.Task<global::Belsavio.DataModels.RegisterPortableAccountResponse> RegisterPortableAccount(global::Belsavio.DataModels.RegisterPortableAccountRequest arg, global::System.Threading.CancellationToken ct = default(global::System.Threading.CancellationToken), global::System.IProgress<float> progress = null)
        {
            // OnRequest runs before the lock wait, so it fires even when the wait is later
            // cancelled and no request is ever sent.
            OnRequest("RegisterPortableAccount", arg);
            // The result starts as the type's default, so if the wait or the post throws,
            // OnResponse receives that default instead of a response.
            global::Belsavio.DataModels.RegisterPortableAccountResponse result = default(global::Belsavio.DataModels.RegisterPortableAccountResponse);
            try
            {
                // If the token is cancelled here, the inner try is never entered and no release
                // happens, which is correct because nothing was acquired; the outer finally still
                // reports.
                await _lock.WaitAsync(ct);
                try
                {
                    // The first string is the call name and the second is the route; the boolean
                    // is true for all four PortableAccount calls in this class.
                    result = await _client.Post<global::Belsavio.DataModels.RegisterPortableAccountRequest, global::Belsavio.DataModels.RegisterPortableAccountResponse>("RegisterPortableAccount", "/PortableAccount/registerPortableAccount", arg, true, ct, progress).ConfigureAwait(false);
                }
                finally
                { if (_lock.CurrentCount == 0) _lock.Release(); }
            }
            finally
            {
                // This runs on success and on failure alike, and any exception from the wait or
                // the post still propagates to the caller after it.
                OnResponse(nameof(RegisterPortableAccount), result);
            }
            return result;
        }
        /// <summary>Credentialを取得する</summary>
        public async global::System.Threading.Tasks.Task<global::Belsavio.DataModels.GetPortableAccountResponse> GetPortableAccount(global::System.Threading.CancellationToken ct = default(global::System.Threading.CancellationToken), global::System.IProgress<float> progress = null)
        {
            // There is no request object, so null is reported as the argument.
            OnRequest("GetPortableAccount", null);
            global::Belsavio.DataModels.GetPortableAccountResponse result = default(global::Belsavio.DataModels.GetPortableAccountResponse);
            try
            {
                await _lock.WaitAsync(ct);
                try
                {
                    // The request type parameter is global::System.Null and the body is null, so
                    // only the route and flags describe the call.
                    result = await _client.Post<global::System.Null, global::Belsavio.DataModels.GetPortableAccountResponse>("GetPortableAccount", "/PortableAccount/getPortableAccount", null, true, ct, progress).ConfigureAwait(false);
                }
                finally
                { if (_lock.CurrentCount == 0) _lock.Release(); }
            }
            finally
            {
                OnResponse(nameof(GetPortableAccount), result);
            }
            return result;
        }
        /// <summary>Credentialを変更する</summary>
        public async global::System.Threading.Tasks.Task<global::Belsavio.DataModels.ChangePortableAccountIdResponse> ChangePortableAccountId(global::Belsavio.DataModels.ChangePortableAccountIdRequest arg, global::System.Threading.CancellationToken ct = default(global::System.Threading.CancellationToken), global::System.IProgress<float> progress = null)
        {
            OnRequest("ChangePortableAccountId", arg);
            global::Belsavio.DataModels.ChangePortableAccountIdResponse result = default(global::Belsavio.DataModels.ChangePortableAccountIdResponse);
            try
            {
                // The same _lock is used here, so this waits behind any other call from this class
                // that is in flight.
                await _lock.WaitAsync(ct);
                try
                {
                    // The route differs from ChangePortableAccountPassword only in its last
                    // segment; both go to the /PortableAccount prefix.
                    result = await _client.Post<global::Belsavio.DataModels.ChangePortableAccountIdRequest, global::Belsavio.DataModels.ChangePortableAccountIdResponse>("ChangePortableAccountId", "/PortableAccount/changePortableAccountId", arg, true, ct, progress).ConfigureAwait(false);
                }
                finally
                { if (_lock.CurrentCount == 0) _lock.Release(); }
            }
            finally
            {
                OnResponse(nameof(ChangePortableAccountId), result);
            }
            return result;
        }
        /// <summary>Credentialを変更する</summary>
        public async global::System.Threading.Tasks.Task<global::Belsavio.DataModels.ChangePortableAccountPasswordResponse> ChangePortableAccountPassword(global::Belsavio.DataModels.ChangePortableAccountPasswordRequest arg, global::System.Threading.CancellationToken ct = default(global::System.Threading.CancellationToken), global::System.IProgress<float> progress = null)
        {
            OnRequest("ChangePortableAccountPassword", arg);
            global::Belsavio.DataModels.ChangePortableAccountPasswordResponse result = default(global::Belsavio.DataModels.ChangePortableAccountPasswordResponse);
            try
            {
                await _lock.WaitAsync(ct);
                // The release below happens only while CurrentCount is zero, so this release path
                // never raises the count above one.
                try
                {
                    result = await _client.Post<global::Belsavio.DataModels.ChangePortableAccountPasswordRequest, global::Belsavio.DataModels.ChangePortableAccountPasswordResponse>("ChangePortableAccountPassword", "/PortableAccount/changePortableAccountPassword", arg, true, ct, progress).ConfigureAwait(false);
                }
                finally
                { if (_lock.CurrentCount == 0) _lock.Release(); }
            }
            finally
            {
                OnResponse(nameof(ChangePortableAccountPassword), result);
            }
            return result;
        }
        /// <summary>ユーザのプロフィール情報を変更する</summary>
        public async global::System.Threading.Tasks.Task<global::Belsavio.DataModels.UpdateProfileCommentResponse> UpdateProfileComment(global::Belsavio.DataModels.UpdateProfileCommentRequest arg, global::System.Threading.CancellationToken ct = default(global::System.Threading.CancellationToken), global::System.IProgress<float> progress = null)
        {
            OnRequest("UpdateProfileComment", arg);
            global::Belsavio.DataModels.UpdateProfileCommentResponse result = default(global::Belsavio.DataModels.UpdateProfileCommentResponse);
            try
            {
                await _lock.WaitAsync(ct);
                try
                {
                    // This is the only call here that passes false as the boolean and the only one
                    // posting under /Profile rather than /PortableAccount.
                    result = await _client.Post<global::Belsavio.DataModels.UpdateProfileCommentRequest, global::Belsavio.DataModels.UpdateProfileCommentResponse>("UpdateProfileComment", "/Profile/updateProfileComment", arg, false, ct, progress).ConfigureAwait(false);
                }
                finally
                { if (_lock.CurrentCount == 0) _lock.Release(); }
            }
            finally
            {
                // As in the other methods, OnResponse sees a null or default result when the post
                // did not complete.
                OnResponse(nameof(UpdateProfileComment), result);
            }
            // The response is returned only after OnResponse has run, so any handler there sees it
            // before the caller does.
            return result;
        }
    }
}
