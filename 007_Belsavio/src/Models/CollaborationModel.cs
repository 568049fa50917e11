/*
 * Takes collaboration parameters from a URL scheme and stores each code in local storage, keyed by
 * its numeric id. It tracks activated ids in a separate folder. Activate reads the code and the id
 * from the receiver, and its finally block removes both scheme entries. GetCollaborationCodes
 * enumerates the stored codes, which can be passed to the validate and activate API wrappers, and
 * SetIsActivate records the result per id. Both folders are reopened through Parent.Storage on
 * each call, so the model caches no storage state.
 */
using Belsavio.DataModels;
using WelneLio.Storage;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class CollaborationModel : ChildModelBase, IProtocolActivatotionModel
    {
        public ProtocolActivationType Type => ProtocolActivationType.Collaboration;

        /// <summary>
        /// Activation does not wait for login or any other state.
        /// </summary>
        public bool IsReady => true;

        public const string CollaborationIdKey = "id";

        public const string CollaborationCodeKey = "code";

        public bool Activate(IUrlSchemeReceiver receiver)
        {
            try
            {
                int id = 0;
                string code = receiver.GetUrlScheme(CollaborationCodeKey);
                // For example, code "ABC" with id "12" stores key "12" with value "ABC". A missing
                // code, or a non-numeric id such as "x", stores nothing and returns false.
                if (!string.IsNullOrEmpty(code) && int.TryParse(receiver.GetUrlScheme(CollaborationIdKey), out id))
                {
                    SetCollaborationCode(id, code);
                    return true;
                }
                else
                    return false;
            }
            finally
            {
                // This runs after success, after failure and after an exception, so the same
                // scheme parameters are not read again on a later Activate.
                receiver.RemoveUrlScheme(CollaborationIdKey);
                receiver.RemoveUrlScheme(CollaborationCodeKey);
            }
        }

        #region CollaborationCode
        IStorage Storage => Parent.Storage;
        int UserId => Parent.Repository.UserRepository.User.Item.Id;

        public IEnumerable<CollaborationCode> GetCollaborationCodes()
        {
            // The method is an iterator, so the storage is opened only when enumeration begins,
            // not when the method is called.
            var storage = CreateKeyValueStorage();
            foreach (var key in storage.Keys)
            {
                int id = 0;
                // Keys that do not parse as integers are skipped.
                if (int.TryParse(key, out id))
                {
                    yield return new CollaborationCode(id, storage.Read(key));
                }
            }
        }

        /// <summary>
        /// âºâ°ã`ìIÇ»ópêîíÇÃïsàÍívÇâÒîÇ∑ÇÈÇΩÇﬂÇ…ìáïé(id)Ç…ÉÜÅ[ÉUÅ[IDÇ≈ÇÕÇ»Ç≠ã∆é“àÁÇîwñ≈ÉçÉOÉCÉìÉRÅ[ÉhÇì¸ÇÍÇÈÅB
        /// </summary>
        private void SetCollaborationCode(int id, string code)
        {
            string key = id.ToString();
            var storage = CreateKeyValueStorage();
            storage.Write(key, code);
        }

        public void DeleteCollaborationCode(int id)
        {
            string key = id.ToString();
            var storage = CreateKeyValueStorage();
            storage.Delete(key);
        }

        private LocalFolderKeyValueStorage CreateKeyValueStorage() => new LocalFolderKeyValueStorage(Storage.OpenFolder("Collaboration"));

        /// <summary>
        /// True until the code of this id has been marked activated.
        /// </summary>
        public bool IsActivateRequiredCollaborationCode(int id)
        {
            // Performs a linear scan of the activated folder's keys, comparing each against the
            // id's decimal string.
            foreach (var key in CreateActivatedKeyValueStorage().Keys)
            {
                if (key == id.ToString()) return false;
            }
            return true;
        }

        public void SetIsActivate(int id, bool isActivate)
        {
            var storage = CreateActivatedKeyValueStorage();
            // Both the key and the value are the id string, and only the key's presence is read
            // back.
            if (isActivate) storage.Write(id.ToString(), id.ToString());
            else storage.Delete(id.ToString());
        }

        private LocalFolderKeyValueStorage CreateActivatedKeyValueStorage() => new LocalFolderKeyValueStorage(Storage.OpenFolder("CollaborationActivated"));
        #endregion

        #region api

        ICollaborationApi Api => Parent.Api;
        #endregion

        public async Task<ValidateCollaborationCodeResponse?> ValidateCollaborationCodeAsync(CollaborationCode code)
        {
            // A null or empty code returns null without calling the API, so a null result does not
            // mean the server rejected the code.
            if (!string.IsNullOrEmpty(code.Code))
            {
                var response = await Api.ValidateCollaborationCodeAsync(code);
                return response;
            }
            else
            {
                return null;
            }
        }

        public async Task<ActivateCollaborationCodeResponse?> ActivateCollaborationCodeAsync(CollaborationCode code)
        {
            // As with validation, an empty code returns null and no request is sent.
            if (!string.IsNullOrEmpty(code.Code))
            {
                var response = await Api.ActivateCollaborationCodeAsync(code);
                return response;
            }
            else
            {
                return null;
            }
        }
    }
}
