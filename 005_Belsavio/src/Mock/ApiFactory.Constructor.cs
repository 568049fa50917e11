/*
 * Builds the whole mock server in one constructor: a DummyApiClient seeded with stored responses,
 * the Api over it, and the shared managers that hold user, sync and alliance state. It then runs
 * every Initialize…Mock method, each of which registers handlers on Api. Managers that share state
 * get the same _syncDifferenceBuffer, repository and UserMock, so a change made by one handler is
 * visible to the others.
 */
using System;
using System.Linq;
using UnityEngine;
using GeneratedCommon.Api;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Blacklist;
using Belsavio.Mock.Event;
using Belsavio.Mock.Item;
using Belsavio.Mock.Report;
using Belsavio.DataModels.Mock;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        /// <summary>
        /// Builds the mock server: its client answers every call in process from the mocks
        /// registered here. The order follows the managers' needs: the user and sync state first,
        /// then the managers that read them. The stored responses (masters) ship as Resources/Mock/<call name>.
        /// </summary>
        public ApiFactory()
        {
            // Every TextAsset under Resources/Mock becomes an entry keyed by its asset name; two
            // assets with the same name would make ToDictionary throw.
            Client = new DummyApiClient(Resources.LoadAll<TextAsset>("Mock").ToDictionary(x => x.name, x => x.text));
            // Api is built over this DummyApiClient, so its Register…Mock methods find a dummy
            // client and take effect.
            Api = new DataModels.Api(Client);
            MemorialTitleMock = new MemorialTitleMock();
            UserMock = new UserMock(Masters, MemorialTitleMock);
            _allianceManager = new AllianceManager(UserMock, MemorialTitleMock);
            // Everything below that reads _syncDifferenceBuffer comes after this call.
            InitializeSyncResult();
            var repository = _syncDifferenceBuffer.Repository;
            ResourceManager = new ResourceManager(_syncDifferenceBuffer);
            // The quest masters come from the stored GetQuestMasters response, not from Masters.
            QuestManager = new QuestManager(_syncDifferenceBuffer, Masters, Client.GetDummy<GetQuestMastersResponse>("GetQuestMasters").Masters);
            _allianceGiftManager = new AllianceGiftManager(repository, Masters);
            ChatManager = new ChatManager(_syncDifferenceBuffer, _otherUsers, Masters.FieldBosss);
            // PollingManager is given _field immediately after this call.
            InitializeFieldMock();
            PollingManager = new PollingManager(_syncDifferenceBuffer, _allianceManager, _allianceGiftManager, MemorialTitleMock, _field, ChatManager);
            JobManager = new JobManager(_syncDifferenceBuffer, PollingManager);
            // The subscription is made here, before the handlers below exist; Depart's expedition
            // jobs are added through this JobManager.
            JobManager.JobFinishd.Subscribe(OnJobFinished);
            _reportManager = new ReportManager(repository, UserMock, Masters, _allianceManager);
            _eventManager = new EventManager(repository, Masters, UserMock, _allianceManager, _syncDifferenceBuffer);
            _systemGiftManager = new SystemGiftManager(Masters);
            // The payment manager starts with an empty SKU group list.
            _paymentManager = new PaymentManager(_syncDifferenceBuffer, new SkuGroupMaster[0]);
            _blacklistManager = new BlacklistManager(UserMock);
            _accountManager = new AccountManager(_syncDifferenceBuffer);

            // By this point every manager field is set, so each Initialize…Mock method can use
            // them.
            InitializeStartupMock();
            InitializeAccountMock();
            InitializeValiantMock();
            InitializeCityMock();
            InitializeJobMock();
            InitializeSoldierMock();
            InitializeEquipmentMock();
            InitializeSmithyMock();
            InitializeResearchMock();
            InitializeConsumableMock();
            InitializeTreasureBoxMock();
            InitializeQuestMock();
            InitializeChatMock();
            InitializeAllianceMock();
            InitializeReportMock();
            InitializeRankingMock();
            InitializeEventMock();
            InitializeWarEventMock();
            InitializeWorldMock();
            InitializeShopMock();
            InitializePaymentMock();
            InitializeSystemGiftMock();
            InitializeLoginBonusMock();
            InitializeSerialCodeMock();
            InitializeNoticeMock();
            InitializeOptionMock();
            InitializeProfileMock();
            InitializeBlacklistMock();
            InitializeLoginMock();
            InitializePlayerConfigMock();
            InitializeSynchronizeMock();
            InitializeTranslationMock();
            InitializeCollaborationMock();
            InitializeInvitationMock();
            InitializeQuestProgressMock();
            InitializeStoreSyncMock();
            InitializeIconAndCampaignMock();
            InitializeBookmarkMock();
            InitializeColosseumTeleportMock();
            InitializeFieldInfoMock();
            InitializeExpeditionMock();
            InitializeTransmigrateWorldMock();
            InitializeRankingEventPlanMock();
            InitializeRallyAttackMock();
            InitializeInstanceAbilityRedrawMock();
            InitializeValiantExtrasMock();
            InitializePlayerExtrasMock();
            InitializeAllianceExtrasMock();
            // Called last, once every handler is registered, with the same buffer the managers
            // share.
            OnSyncResultInitialized(_syncDifferenceBuffer);
        }
    }
}
