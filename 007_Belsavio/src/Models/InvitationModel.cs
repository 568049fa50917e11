/*
 * Captures an invitation code from a URL scheme and keeps it in local storage under a per-user
 * key. The code is later redeemed through the invitation API. Activation reports ready only after
 * login, and the storage key embeds the current user id. ActivateInvitationCodeAsync reads the
 * stored code, sends it and deletes it once the call completes. IsAchievedCondition compares the
 * stronghold's grade with the master settings.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.Storage;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class InvitationModel : ChildModelBase, IProtocolActivatotionModel
    {
        public ProtocolActivationType Type => ProtocolActivationType.Default;

        /// <summary>
        /// Readiness follows the login state, and StorageKey reads the current user's id.
        /// </summary>
        public bool IsReady => Parent.Login.IsLoggedIn;
        /// <summary>
        /// ê›íËåæåÍÇ©ÇÁÇÃåƒÇ—èoÇµóp
        /// </summary>
        public const string InvitationCodeKey = "invitationcode";
        public bool Activate(IUrlSchemeReceiver receiver)
        {
            try
            {
                string code = receiver.GetUrlScheme(InvitationCodeKey);
                if (!string.IsNullOrEmpty(code))
                {
                    SetInvitationCode(code);
                    return true;
                }
                else
                    return false;
            }
            finally
            {
                // The key is removed even when the code is empty or an exception occurs.
                receiver.RemoveUrlScheme(InvitationCodeKey);
            }
        }

        public InvitationSettings InvitationSettings => Parent.Masters.SmallMasterStaticGameSettings.InvitationSettings;

        public bool IsAchievedCondition
        {
            get
            {
                var settings = InvitationSettings;
                // When the settings are missing, the condition is never met.
                if (settings == null)
                    return false;

                // A missing stronghold counts as grade 0. For example, with a required grade of 5,
                // grades 0 to 4 return false and grades 5 and up return true.
                var strongholdGrade = this.Parent.Repository.BuildingRepository.GetBuilding(MasterRepository.StrongholdMasterId)?.Grade ?? 0;
                return strongholdGrade >= settings.StrongholdGrade;
            }
        }

        #region InvitationCode
        IStorage Storage => Parent.Storage;
        int UserId => Parent.Repository.UserRepository.User.Item.Id;

        /// <summary>
        /// For user id 42 this yields the key "code42", so each user keeps a separate code in the
        /// same folder.
        /// </summary>
        string StorageKey => $"code{UserId}";

        private string GetInvitationCode()
        {
            var folder = Storage.OpenFolder("Invitation");
            var storage = new LocalFolderKeyValueStorage(folder);
            return storage.Read(StorageKey);
        }
        internal void SetInvitationCode(string code)
        {
            var folder = Storage.OpenFolder("Invitation");
            var storage = new LocalFolderKeyValueStorage(folder);
            storage.Write(StorageKey, code);
        }
        private void DeleteInvitationCode()
        {
            var folder = Storage.OpenFolder("Invitation");
            var storage = new LocalFolderKeyValueStorage(folder);
            storage.Delete(StorageKey);

        }

        public string GetDebugInvitationCode()
        {
            string result = "";
            var folder = Storage.OpenFolder("Invitation");
            var storage = new LocalFolderKeyValueStorage(folder);
            foreach (var e in storage.Keys)
            {
                // Appends "key:value," for each key, for example "code42:ABC,", which leaves a
                // trailing comma. An empty folder gives an empty string.
                result = result + e + ":" + storage.Read(e) + ",";
            }
            return result;
        }
        #endregion

        #region api

        IInvitationApi Api => Parent.Api;
        #endregion

        public async Task<ActivateInvitationCodeResponse?> ActivateInvitationCodeAsync()
        {
            string code = GetInvitationCode();
            if (!string.IsNullOrEmpty(code))
            {
                var response = await Api.ActivateInvitationCodeAsync(code);
                // The deletion runs only after the awaited call returns. If the call throws, the
                // stored code stays in storage.
                this.DeleteInvitationCode();
                return response;
            }
            else
            {
                // When no code is stored, the method returns null and makes no API call.
                return null;
            }
        }

        public Task<InvitationInfo> GetInvitationInfoAsync()
        {
            // Passes the selector r => r.Info to OnSuccess instead of returning the raw response
            // task.
            return Api.GetInvitationInfoAsync().OnSuccess(r => r.Info);
        }
    }
}
