using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        const string LoginToken = "dummy login token";

        /// <summary>
        /// The social accounts associated with the mock's user: the account's type and id (its access token).
        /// </summary>
        readonly Dictionary<SocialType, string> _socialAccounts = new Dictionary<SocialType, string>();

        PlayerConfig _playerConfig = new PlayerConfig();

        DateTime? _loginBonusDate;

        int _loginBonusDays;

        /// <summary>
        /// The collaborations whose code this user has activated, by collaboration login bonus id.
        /// </summary>
        readonly HashSet<int> _activatedCollaborations = new HashSet<int>();

        /// <summary>
        /// How often each collaboration announcement was opened, by announcement id.
        /// </summary>
        readonly Dictionary<int, int> _collaborationCounters = new Dictionary<int, int>();

        /// <summary>
        /// How many players activated each user's invitation code, by user id.
        /// </summary>
        readonly Dictionary<int, int> _invitationCounts = new Dictionary<int, int>();

        bool _isInvitationCodeActivated;

        bool _isApplicationReviewed;

        void InitializeLoginMock()
        {
            Api.RegisterGetForceLoginUserMock(GetForceLoginUser);
            Api.RegisterForceLoginMock(ForceLogin);
            Api.RegisterLoginPortableAccountMock(LoginPortableAccount);
            Api.RegisterAuthenticatePortableAccountMock(arg => WithDelay(new AuthenticatePortableAccountResponse(IsPortableAccount(arg.Account))));
            Api.RegisterRegisterSocialAccountMock(RegisterSocialAccount);
            Api.RegisterGetSocialAccountExistsMock(arg => WithDelay(new GetSocialAccountExistsResponse(_socialAccounts.ContainsKey(arg.Type))));
            Api.RegisterGetSocialAccountOtherAssociationMock(GetSocialAccountOtherAssociation);
            Api.RegisterLoginSocialAccountMock(LoginSocialAccount);
            Api.RegisterRequestTokenMock(RequestToken);
        }

        /// <summary>
        /// The icons and the serial-code campaigns ship as the stored responses that list them.
        /// </summary>
        void InitializeIconAndCampaignMock()
        {
            _icons = Client.GetDummy<GetAvailableUserIconsResponse>("GetAvailableUserIcons").Icons;
            _campaignDetails = new[] { Client.GetDummy<GetSerialCodeCampaignDetailResponse>("GetSerialCodeCampaignDetail").Detail };
        }

        void InitializePlayerConfigMock()
        {
            Api.RegisterGetPlayerConfigMock(_ => WithDelay(new GetPlayerConfigResponse(_playerConfig)));
            Api.RegisterSetPlayerConfigMock(arg =>
            {
                _playerConfig = arg.Config;
                return WithDelay((Null)null);
            });
        }

        void InitializeSynchronizeMock()
        {
            // The malware name comes encrypted and is not read: the answer is the state's differences.
            Api.RegisterSynchronizeStatusMock(arg =>
            {
                JobManager.Update();
                return WithDelay(() => new SynchronizeStatusResponse(GetSyncDifferenceBuffer().Confirm()));
            });
            Api.RegisterSynchronizeJobCompletionMock(SynchronizeJobCompletion);
        }

        void InitializeTranslationMock()
        {
            // No translation engine serves any language: each request is refused as for a language without one.
            Api.RegisterTranslateChatMessageMock(arg => Task.FromException<TranslateChatMessageResponse>(NoTranslation(arg.LanguageCode)));
            Api.RegisterTranslateMailMock(arg => Task.FromException<TranslateMailResponse>(NoTranslation(arg.LanguageCode)));
        }

        static Exception NoTranslation(string languageCode) => new DataModels.ApplicationException(ApplicationErrorType.None, $"no translation into {languageCode}");

        void InitializeCollaborationMock()
        {
            Api.RegisterValidateCollaborationCodeMock(arg =>
            {
                var master = GetCollaboration(arg.Code);
                return WithDelay(new ValidateCollaborationCodeResponse(master != null, master?.Name, master == null ? "invalid or used code" : null));
            });
            Api.RegisterActivateCollaborationCodeMock(ActivateCollaborationCode);
            Api.RegisterIncrementCollaborationCounterMock(arg =>
            {
                _collaborationCounters[arg.Id] = _collaborationCounters.TryGetValue(arg.Id, out var count) ? count + 1 : 1;
                return WithDelay((Null)null);
            });
        }

        /// <summary>
        /// The enabled collaboration login bonus that the code's id names, unless its code was activated already.
        /// </summary>
        LoginBonusMasterCollaboration GetCollaboration(CollaborationCode code) =>
            Masters.LoginBonuss.OfType<LoginBonusMasterCollaboration>().FirstOrDefault(x => x.Id == code.Id && x.IsEnable && !_activatedCollaborations.Contains(x.Id));

        Task<ActivateCollaborationCodeResponse> ActivateCollaborationCode(ActivateCollaborationCodeRequest arg)
        {
            var master = GetCollaboration(arg.Code)
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, "invalid or used code");
            _activatedCollaborations.Add(master.Id);
            var syncDiff = GetSyncDifferenceBuffer();
            syncDiff.Receive(master.FixedRewards.Rewards);
            var acquired = new AcquiredLoginBonus(master.Id, 0, syncDiff.Repository.Time.CurrentServerTime.ToString("yyyy-MM-dd"));
            syncDiff.Add(SyncRepositoryProperties.AcquiredLoginBonuses, acquired);
            var sync = syncDiff.Confirm();
            return WithDelay(new ActivateCollaborationCodeResponse(acquired, sync.Points, sync.Consumables, sync.Equipments, sync.Enhancers, sync.Materials, sync.TreasureBoxes, sync));
        }

        void InitializeInvitationMock()
        {
            Api.RegisterGetInvitationInfoMock(_ =>
            {
                var user = _syncDifferenceBuffer.Repository.User.Item;
                _invitationCounts.TryGetValue(user.Id, out var count);
                return WithDelay(new GetInvitationInfoResponse(new InvitationInfo("", InvitationCode(user), count)));
            });
            Api.RegisterActivateInvitationCodeMock(ActivateInvitationCode);
        }

        static string InvitationCode(User user) => user.Id.ToString("D8");

        /// <summary>
        /// A player activates one other user's code, once; a refusal answers its reason, unsuccessful.
        /// </summary>
        Task<ActivateInvitationCodeResponse> ActivateInvitationCode(ActivateInvitationCodeRequest arg)
        {
            var inviter = _otherUsers.FirstOrDefault(x => InvitationCode(x) == arg.Code);
            var refusal = _isInvitationCodeActivated ? "an invitation code is activated already" : inviter == null ? "no other user has this code" : null;
            if (refusal == null)
            {
                _isInvitationCodeActivated = true;
                _invitationCounts.TryGetValue(inviter.Id, out var count);
                _invitationCounts[inviter.Id] = count + 1;
            }
            var sync = GetSyncDifferenceBuffer().Confirm();
            return WithDelay(new ActivateInvitationCodeResponse(refusal ?? "invitation code activated", refusal == null, sync.Points, sync.Consumables, sync.Equipments, sync.Enhancers, sync.Materials, sync.TreasureBoxes, sync));
        }

        void InitializeQuestProgressMock()
        {
            Api.RegisterNextMainQuestMock(arg =>
            {
                QuestManager.NextMainQuest(arg.QuestId);
                return WithDelay(new NextMainQuestResponse(GetSyncDifferenceBuffer().ConfirmOnce(SyncRepositoryProperties.MainQuest).MainQuest));
            });
            Api.RegisterReviewApplicationMock(ReviewApplication);
        }

        /// <summary>
        /// The first review receives the rewards of the first situations shown while the application is not yet reviewed.
        /// </summary>
        Task<ReviewApplicationResponse> ReviewApplication(Null arg)
        {
            if (_isApplicationReviewed)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "the application is reviewed already");
            _isApplicationReviewed = true;
            var syncDiff = GetSyncDifferenceBuffer();
            syncDiff.Receive(Masters.FirstSituations.Where(x => x.Trigger == FirstSituationTrigger.ApplicationIsNotYetReviewed).SelectMany(x => x.Rewards ?? new RewardPlan[0]));
            var sync = syncDiff.Confirm();
            return WithDelay(new ReviewApplicationResponse(sync.Points, sync.Consumables, sync.Equipments, sync.Enhancers, sync.Materials, sync.TreasureBoxes, sync));
        }

        void InitializeStoreSyncMock()
        {
            Api.RegisterSynchronizeRecommendedLineupMock(_ =>
            {
                var recommended = _paymentManager.RecommendedSkuItem;
                return WithDelay(new SynchronizeRecommendedLineupResponse(new SyncData<RecommendedSkuItem>(recommended == null ? new RecommendedSkuItem[0] : new[] { recommended })));
            });
            // The store answers unpaid, so no payment is ever fulfilled.
            Api.RegisterGetFulfillResultMock(arg => Task.FromException<GetFulfillResultResponse>(
                new DataModels.ApplicationException(ApplicationErrorType.None, $"no paid purchase {arg.PaymentId}")));
        }

        /// <summary>
        /// The chat server's address on this machine, "host:port", from the setting BELSAVIO_CHAT_SERVER; null without one.
        /// </summary>
        static string[] ChatServerAddress => Environment.GetEnvironmentVariable("BELSAVIO_CHAT_SERVER")?.Split(':');

        /// <summary>
        /// The chat goes realtime while the chat server takes connections at its address, and polls otherwise.
        /// </summary>
        void UpdateChatSynchronizationMode()
        {
            var address = ChatServerAddress;
            var isRunning = false;
            if (address != null)
            {
                using (var probe = new System.Net.Sockets.TcpClient())
                {
                    var connect = probe.ConnectAsync(address[0], int.Parse(address[1]));
                    isRunning = Task.WhenAny(connect, Task.Delay(TimeSpan.FromSeconds(1))).Result == connect && connect.Status == TaskStatus.RanToCompletion;
                }
            }
            GetSyncDifferenceBuffer().Update(SyncRepositoryProperties.ChatSynchronizationMode, isRunning ? ChatSynchronizationMode.Realtime : ChatSynchronizationMode.Polling);
        }

        /// <summary>
        /// The user's chat token, "user" and its id, which the chat server is started with, and the server's address.
        /// </summary>
        Task<RequestTokenResponse> RequestToken(Null arg)
        {
            var address = ChatServerAddress
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, "no chat server");
            var token = "user" + _syncDifferenceBuffer.Repository.User.Item.Id;
            return WithDelay(new RequestTokenResponse(new FrontendInfo(token, (int)ChatService.Shared.FrontendSocketConnectionType.TCP, new AddressPort(address[0], ushort.Parse(address[1])), null)));
        }

        IEnumerable<User> Users => new[] { _syncDifferenceBuffer.Repository.User.Item }.Concat(_otherUsers);

        Task<GetForceLoginUserResponse> GetForceLoginUser(GetForceLoginUserRequest arg)
        {
            var users = Users.Where(x => (arg.UserId == null || x.Id == arg.UserId) && (string.IsNullOrEmpty(arg.UserName) || x.Name.Contains(arg.UserName)));
            return WithDelay(new GetForceLoginUserResponse(users.ToArray()));
        }

        /// <summary>
        /// Any known user may be logged in; the mock keeps one state, so the login data stay its own user's.
        /// </summary>
        Task<ForceLoginResponse> ForceLogin(ForceLoginRequest arg)
        {
            if (Users.All(x => x.Id != arg.UserId))
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "no such user");
            return WithDelay(new ForceLoginResponse("", GetResoucesUpdateTime(_getGameSettingCount)));
        }

        bool IsPortableAccount(PortableAccount account)
        {
            var registered = _accountManager.PortableAccount;
            return registered != null && account != null && registered.AccountId == account.AccountId && registered.Password == account.Password;
        }

        Task<LoginPortableAccountResponse> LoginPortableAccount(LoginPortableAccountRequest arg)
        {
            if (!IsPortableAccount(arg.Account))
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "wrong account id or password");
            return WithDelay(new LoginPortableAccountResponse("", LoginToken, 0));
        }

        Task<RegisterSocialAccountResponse> RegisterSocialAccount(RegisterSocialAccountRequest arg)
        {
            _socialAccounts[arg.Account.Type] = arg.Account.AccessToken;
            return WithDelay(new RegisterSocialAccountResponse(LoginToken));
        }

        bool IsSocialAccount(SocialAccount account) => _socialAccounts.TryGetValue(account.Type, out var id) && id == account.AccessToken;

        /// <summary>
        /// The user that the account is associated with, or nulls for an account that no user holds.
        /// </summary>
        Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociation(GetSocialAccountOtherAssociationRequest arg)
        {
            var associated = IsSocialAccount(arg.Account);
            // The mock is a single server, so no account lies on another language's server.
            return WithDelay(new GetSocialAccountOtherAssociationResponse(
                associated ? _syncDifferenceBuffer.Repository.User.Item.Name : null,
                associated ? _accountManager.PortableAccount?.AccountId : null) { Associated = true });
        }

        Task<LoginSocialAccountResponse> LoginSocialAccount(LoginSocialAccountRequest arg)
        {
            if (!IsSocialAccount(arg.Account))
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "no user holds this social account");
            return WithDelay(new LoginSocialAccountResponse("", LoginToken, 0));
        }

        /// <summary>
        /// A login on a new day acquires the next day of each daily login bonus, and receives its reward.
        /// </summary>
        void AcquireLoginBonus()
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var today = syncDiff.Repository.Time.CurrentServerTime.Date;
            if (_loginBonusDate == today) return;
            _loginBonusDate = today;
            foreach (var master in Masters.LoginBonuss.OfType<LoginBonusMasterNormalDaily>().Where(x => x.IsEnable))
            {
                var index = _loginBonusDays % master.DailyRewards.Length;
                syncDiff.Receive(new[] { master.DailyRewards[index].Reward });
                syncDiff.Add(SyncRepositoryProperties.AcquiredLoginBonuses, new AcquiredLoginBonus(master.Id, index, today.ToString("yyyy-MM-dd")));
            }
            _loginBonusDays++;
        }

        Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletion(Null arg)
        {
            JobManager.Update();
            return WithDelay(() =>
            {
                var repository = GetSyncDifferenceBuffer().Repository;
                return new SynchronizeJobCompletionResponse(null,
                    new SyncData<Job>(repository.Jobs.Items.ToArray()),
                    new SyncData<Soldier>(repository.Soldiers.Items.ToArray()),
                    null, null,
                    new SyncData<Valiant>(repository.Valiants.Items.ToArray()),
                    new SyncData<Consumable>(repository.Consumables.Items.ToArray()),
                    new SyncData<Material>(repository.Materials.Items.ToArray()),
                    new SyncData<Enhancer>(repository.Enhancers.Items.ToArray()),
                    new SyncData<TreasureBox>(repository.TreasureBoxes.Items.ToArray()),
                    null, null, null, null, null);
            });
        }
    }
}
