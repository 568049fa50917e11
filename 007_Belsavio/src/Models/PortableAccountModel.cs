/*
 * Registers, authenticates and edits a portable account through the API and keeps the local login
 * in step. Each call that returns a new login token passes it to Update, which stores the token,
 * writes a login-history entry and remembers the account id. GetPortableAccountAsync also
 * refreshes that remembered id. Changing the password reuses this id, so a fetch or an earlier
 * register or id change should come first.
 */
using Belsavio.DataModels;
using GeneratedCommon.Tasks;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class PortableAccountModel : ChildModelBase
    {
        IPortableAccountApi Api => Parent.Api;

        public bool IsPortableAccountRegistered => Parent.Repository.UserRepository.IsPortableAccountRegistered.Item;

        public Task RegisterPortableAccountAsync(PortableAccount account)
        {
            return Api.RegisterPortableAccountAsync(account).OnSuccess((r) => Update(account.AccountId, r.LoginToken));
        }

        public Task ChangePortableAccountIdAsync(string id)
        {
            return Api.ChangePortableAccountIdAsync(id).OnSuccess((r) => Update(id, r.LoginToken));
        }

        /// <summary>
        /// Only reports the server's verdict; unlike the other calls it leaves the token and
        /// history untouched.
        /// </summary>
        public Task<bool> AuthenticatePortableAccountAsync(PortableAccount account)
        {
            return Api.AuthenticatePortableAccountAsync(account).OnSuccess((r) => r.IsAuthenticated);
        }

        public Task ChangePortableAccountPasswordAsync(string password)
        {
            return Api.ChangePortableAccountPasswordAsync(password).OnSuccess((r) => Update(LatestAccountId, r.LoginToken));
        }

        /// <summary>
        /// Null until GetPortableAccountAsync or Update sets it; ChangePortableAccountPasswordAsync
        /// writes whatever it holds into the login history.
        /// </summary>
        string LatestAccountId = null;

        public async Task<GetPortableAccountResponse> GetPortableAccountAsync()
        {
            var response = await Api.GetPortableAccountAsync();
            LatestAccountId = response.Id;
            return response;
        }

        void Update(string id, string loginToken)
        {
            Parent.Login.UpdateLoginToken(loginToken);
            // The history entry is keyed by the home world of the latest login user, together with
            // the account id and the new token.
            Parent.LoginHistory.UpdateAndWrite(Parent.Login.LatestLoginUser.HomeWorldId, id, loginToken);
            LatestAccountId = id;
        }

        /// <summary>
        /// Loads the portable account (the transmigration's passport) from the server.
        /// </summary>
        public Task LoadActivatePassportAsync(System.Threading.CancellationToken ct)
        {
            // Checked once before the request; the token is not passed on, so a cancellation after
            // this point does not stop the fetch.
            ct.ThrowIfCancellationRequested();
            return GetPortableAccountAsync();
        }
    }
}
