/*
 * Mocks the server side of the job, report, soldier and startup API calls, so the client can run
 * against local state with no server behind it. Each Initialize*Mock method registers its handlers
 * on Api. Most handlers change JobManager, _reportManager or the sync difference buffer, then
 * return their response through WithDelay. Some state is shared across calls: _masters caches
 * master data, _getGameSettingCount feeds the resource update time, and _isNewComer and _valiant
 * carry state from RegisterUser through GetLoginData to InitializeHero, so those three must run in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GeneratedCommon.CommonTypes;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;
using Belsavio.Mock.Report;
using WelneLio;
using UniRx;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        /// <summary>
        /// Looks up the consumable value for the master's code and variation and casts it to the
        /// march-shortening kind, so any other value type throws InvalidCastException. The stored
        /// ratio is in ten-thousandths: 2500 gives 0.25.
        /// </summary>
        static GeneratedCommon.CommonTypes.Ratio ExtractRatio(MasterRepository masters, ConsumableMaster m)
        {
            var value = masters.GetConsumableValue(m.Code, m.Code.Variation);
            return new Ratio(((ConsumableValueMasterMarchShortening)value).ShorteningRatio / 10000.0);
        }

        #region Job
        
        void InitializeJobMock()
        {
            Api.RegisterCancelJobMock(CancelJob);
            Api.RegisterCompleteJobInstantlyMock(CompleteInstantly);
            Api.RegisterRequestAllianceHelpMock(RequestAllianceHelp);
            Api.RegisterGetJobCompletionInfoMock(GetJobCompletionInfo);
        }
        
        /// <summary>
        /// JobManager.Update runs before the delay, so jobs that are due at request time are
        /// applied first. The buffer is then confirmed inside the callback given to WithDelay, not
        /// at the moment of the request.
        /// </summary>
        Task<GetJobCompletionInfoResponse> GetJobCompletionInfo(GetJobCompletionInfoRequest arg)
        {
            JobManager.Update();
            return WithDelay(() =>
            {
                var diffBuffer = GetSyncDifferenceBuffer();
                var syncResult = diffBuffer.Confirm();
                return new GetJobCompletionInfoResponse(syncResult, null);
            });
        }

        Task<RequestAllianceHelpResponse> RequestAllianceHelp(RequestAllianceHelpRequest req)
        {
            JobManager.RequestAllianceHelp(req.JobId);
            
            // ConfirmOnce is limited to the Jobs property, and the first job difference is
            // returned. If no job difference exists, First throws InvalidOperationException.
            return WithDelay(() => new RequestAllianceHelpResponse(GetSyncDifferenceBuffer().ConfirmOnce(SyncRepositoryProperties.Jobs).Jobs.First()));
        }

        Task<CancelJobResponse> CancelJob(CancelJobRequest arg)
        {
            JobManager.Cancel(arg.Id);
            // The response carries every pending difference confirmed from the buffer, not just
            // the cancelled job.
            return WithDelay(new CancelJobResponse(GetSyncDifferenceBuffer().Confirm()));
        }

        async Task<CompleteJobInstantlyResponse> CompleteInstantly(CompleteJobInstantlyRequest arg)
        {
            // The job's finish moves to now; it completes on the next job update.
            JobManager.CompleteInstantly(arg.Id);
            // Confirm runs before the JobManager's next update, so the finished job itself is not
            // yet part of this sync result.
            return await WithDelay(new CompleteJobInstantlyResponse(GetSyncDifferenceBuffer().Confirm()));
        }

        #endregion

        #region Report

        void InitializeReportMock()
        {
            Api.RegisterGetReportOutlinesMock(GetReportOutlines);
            Api.RegisterGetReportsMock(GetReports);
            Api.RegisterReadReportsMock(ReadReports);
            Api.RegisterProtectReportsMock(ProtectReports);
            Api.RegisterDeleteReportsMock(DeleteReports);
            Api.RegisterSendMailMock(SendMail);
            Api.RegisterGetBattleReportDetailMock(GetBattleReportDetail);
        }

        /// <summary>
        /// Builds a random battle detail and never reads the request. A coin flip on Next() % 2
        /// picks the winner, and the defender's flag is always its negation. The attacker side is
        /// the current user followed by 1 to 9 random users, since Next(1, 10) returns 1..9. The
        /// defender side has 1 to 9 random users. Each user gets 1 to 4 soldier details.
        /// </summary>
        Task<GetBattleReportDetailResponse> GetBattleReportDetail(GetBattleReportDetailRequest arg)
        {
            var isWin = _random.Next() % 2 == 0;
            var attacker = new BattleReportDetailItem(
                isWin, 
                    new []
                    {
                        new BattleAssistedUser(_myUser.ToOutline(), null, _random.Next(100000), Enumerable.Range(0, _random.Next(1, 5)).Select(CreateSoldierDetail).ToArray()),
                    }.Concat(
                        Enumerable.Range(1, _random.Next(1, 10))
                        .Select(i =>
                        {
                            // One random value is used for both id arguments and as the name
                            // suffix, so the name and ids of a generated user always match.
                            var id = _random.Next(int.MaxValue);
                            return new BattleAssistedUser(
                                UserMock.CreateUser(id, id, _random.Next(1, 8), "英雄" + id, alliance:CreateAllianceOutline())
                                .ToOutline(),
                                null,
                                _random.Next(100000),
                                Enumerable.Range(0, _random.Next(1, 5)).Select(CreateSoldierDetail).ToArray());
                        })
                    ).ToArray()
                );
            var defender = new BattleReportDetailItem(
                !isWin, 
                Enumerable.Range(1, _random.Next(1, 10))
                    .Select(i =>
                        {
                            var id = _random.Next(int.MaxValue);
                            return new BattleAssistedUser(
                                UserMock.CreateUser(id, id, _random.Next(1, 8), "英雄" + id, alliance:CreateAllianceOutline())
                                .ToOutline(),
                                null,
                                _random.Next(100000),
                                Enumerable.Range(0, _random.Next(1, 5)).Select(CreateSoldierDetail).ToArray());
                        }).ToArray()
                );

            var response = new BattleReportDetail(attacker, defender);
            
            return WithDelay(new GetBattleReportDetailResponse(response));
        }

        /// <summary>
        /// Builds the same kind of random assisted user as the lambdas in GetBattleReportDetail,
        /// but uses the caller's alliance instead of a new random one.
        /// </summary>
        BattleAssistedUser CreateAssistedUser(AllianceOutline alliance)
        {
            var id = _random.Next(int.MaxValue);
            var user = UserMock.CreateUser(
                    id, id, _random.Next(1, 8), "英雄" + id, alliance: alliance
                ).ToOutline();
                
            return new BattleAssistedUser(
                user,
                null,
                _random.Next(100000),
                Enumerable.Range(0, _random.Next(1, 5)).Select(CreateSoldierDetail).ToArray());
        }
        
        /// <summary>
        /// The index picks a soldier master by position. Callers pass 0 to 3, so the soldier master
        /// list must hold at least four entries or IndexOutOfRangeException is thrown. This reads
        /// the _masters field directly, so the master cache must already be built.
        /// </summary>
        BattleReportSoldierDetail CreateSoldierDetail(int index)
        {
            var soldiers = _masters.Soldiers.ToArray();
            var soldier = soldiers[index];
            var detail = new BattleReportSoldierDetail(
                soldier.Id,
                _random.Next(100000),
                _random.Next(100000),
                _random.Next(100000)
                );
            // Links the detail to the master repository before it is returned.
            detail.With(_masters);
            return detail;
        }

        /// <summary>
        /// Creates an enemy alliance with a random id. The name appears twice and the three-letter
        /// tag is fixed. The third number is always at least twice the second: with n = 100 it
        /// falls between 200 and 100199.
        /// </summary>
        AllianceOutline CreateAllianceOutline()
        {
            var id = _random.Next(int.MaxValue);
            var n = _random.Next(100000);
            return new AllianceOutline(
                new AllianceSummary(id, "敵同盟" + id, "enm", 1),
                1,
                "敵同盟" + id,
                "",
                _random.Next(100000), n, n * 2 + _random.Next(100000),
                null, null, null
                );
        }

        Task<GetReportOutlinesResponse> GetReportOutlines(GetReportOutlinesRequest arg)
        {
            // Outlines are filtered by the requested report type inside the report manager.
            var outlines = _reportManager.GetReportOutlines(arg.Type).ToArray();
            return WithDelay(new GetReportOutlinesResponse(outlines));
        }

        /// <summary>
        /// Returns null reports when the manager has none. Otherwise it keeps only reports whose id
        /// matches one of the requested ids. The result follows the manager's order, not the order
        /// of the request, and ids with no report are dropped.
        /// </summary>
        Task<GetReportsResponse> GetReports(GetReportsRequest arg)
        {
            Belsavio.DataModels.Report[] reports = null;
            var r = _reportManager.GetReports();
            if (r != null)
                reports = r.Where(report => arg.Ids.Select(x => x.Id).Contains(report.ReportId.Id)).ToArray();
            return WithDelay(new GetReportsResponse(reports));
        }

        Task<ReadReportsResponse> ReadReports(ReadReportsRequest arg)
        {
            var dif = GetSyncDifferenceBuffer();
            // A badge of type Report must exist in the repository. Otherwise FirstOrDefault
            // returns null and the next line throws.
            var badge = dif.Repository.Badges.Items.FirstOrDefault(b => b.Type == BadgeType.Report);
            // The count drops by the number of ids sent, whether or not those reports were already
            // read, and no lower bound is kept. A count of 1 with 3 ids becomes -2.
            badge.Count -= arg.Ids.Length;
            _reportManager.Read(arg.Ids);
            dif.Update(SyncRepositoryProperties.Badges, badge);
            // ConfirmOnce returns the recorded badge change, and the first badge in it is sent
            // back.
            return WithDelay(new ReadReportsResponse(dif.ConfirmOnce().Badges.FirstOrDefault()));
        }

        Task<Null> ProtectReports(ProtectReportsRequest arg)
        {
            // The same protect flag applies to every listed report.
            _reportManager.Protect(arg.Ids, arg.IsProtect);
            return WithDelay((Null)null);
        }
        
        Task<Null> DeleteReports(DeleteReportsRequest arg)
        {
            // Reports are deleted one at a time by their inner id value.
            foreach (var id in arg.Ids)
                _reportManager.Delete(id.Id);
            return WithDelay((Null)null);
        }
        
        Task<Null> SendMail(SendMailRequest arg)
        {
            // Only the replied mark on the original report is recorded. The mail itself is not
            // stored anywhere.
            if(arg.ReplyReportId != null)
                _reportManager.Replied(arg.ReplyReportId.Id);
            return WithDelay((Null)null);
        }
        
        #endregion

        #region Soldier
        
        void InitializeSoldierMock()
        {
            Api.RegisterCreateSoldierMock(CreateSoldier);
            Api.RegisterHealSoldierMock(HealSoldier);
            Api.RegisterDeleteSoldierMock(DeleteSoldier);
        }

        async Task<CreateSoldierResponse> CreateSoldier(CreateSoldierRequest arg)
        {
            var dif = GetSyncDifferenceBuffer();
            // The requested soldier is applied to the buffer, and ConfirmOnce turns the pending
            // differences into the response.
            dif.UpdateSoldiers(arg.Soldier);
            
            var confirmed = dif.ConfirmOnce();

            return await WithDelay(new CreateSoldierResponse(confirmed));
        }

        /// <summary>
        /// Adds the soldier into a sync result. If a group with the same MasterId exists, its
        /// quantity grows: 5 plus 3 gives 8. If not, a new array is built with the soldier
        /// appended.
        /// </summary>
        static void MergeSoldier(SyncResult sync, Soldier soldier)
        {
            var sameSoldierGroup = sync.Soldiers.FirstOrDefault(d => d.MasterId == soldier.MasterId);
            if (sameSoldierGroup != null)
                sameSoldierGroup.Quantity += soldier.Quantity;
            else
                sync.Soldiers = sync.Soldiers.Concat(new[] {soldier}).ToArray();
        }

        async Task<HealSoldierResponse> HealSoldier(HealSoldierRequest arg)
        {

            var dif = GetSyncDifferenceBuffer();
            // Every soldier in the request is applied in one call before the buffer is confirmed.
            dif.UpdateSoldiers(arg.Soldiers);
            
            var confirmed = dif.ConfirmOnce();
            

            return await WithDelay(new HealSoldierResponse(confirmed));
        }
        
        Task<DeleteSoldierResponse> DeleteSoldier(DeleteSoldierRequest arg)
        {
            var dif = GetSyncDifferenceBuffer();
            var soldier = arg.Soldier;
            // Deletion is an update with a negative quantity, for example 4 becomes -4. The
            // request's own soldier object is changed, so arg.Soldier.Quantity reads negative
            // after this line.
            soldier.Quantity = -soldier.Quantity;
            dif.UpdateSoldiers(soldier);
            // The first buffered difference for the same master id is returned without confirming
            // the buffer. If there is none, First throws.
            return WithDelay(new DeleteSoldierResponse(
                dif.Differences.Soldiers.Where(d => d.Item.MasterId == arg.Soldier.MasterId).First(), null
            ));
        }
        
        #endregion
        
        #region Startup

        void InitializeStartupMock()
        {
            Api.RegisterGetGameSettingMock(GetGameSetting);
            Api.RegisterGetBuildingMastersMock(GetBuildingMasters);
            Api.RegisterGetCityPlaceMastersMock(GetCityPlaceMasters);
            Api.RegisterGetSoldierMastersMock(GetSoldierMasters);
            Api.RegisterGetValiantMastersMock(GetValiantMasters);
            Api.RegisterGetFirstSituationMastersMock(GetFirstSituationMasters);
            Api.RegisterRegisterUserMock(RegisterUser);
            Api.RegisterLoginMock(Login);
            Api.RegisterGetLoginDataMock(GetLoginData);
            Api.RegisterAcceptUserPolicyMock(AcceptUserPolicy);
            Api.RegisterInitializeHeroMock(InitializeHero);

            Api.RegisterLogUnexpectedExceptionMock(LogUnexpectedException);
        }

        /// <summary>
        /// Every call increments _getGameSettingCount, and the new count becomes the resources
        /// update time. The resource target string is compared by exact case. "iOS" gets a fixed
        /// asset URL and the mock resource list. "Mock" gets an empty URL and no resources. Any
        /// other target scans a local asset bundle folder.
        /// </summary>
        Task<GetGameSettingResponse> GetGameSetting(GetGameSettingRequest arg)
        {
            _getGameSettingCount ++;
            var response = new GetGameSettingResponse();
            response.MasterVersion = MasterVersion.Latest;
            
            if (arg.ResourceTarget == "iOS")
            {
                response.AssetRootUrl = "http://assets.example/~dev/belsavio/AssetBundles/5.0.0/iOS";
                response.Resources = MockResrouceInfos.ResourceInfos;
            }
            else if(arg.ResourceTarget != "Mock")
            {
                var resourceInformations = new List<ResourceInfo>();
                // The path is built from the resource version and target and resolved against the
                // process's current directory. If the folder is missing, Directory.GetFiles throws
                // DirectoryNotFoundException.
                var path = System.IO.Path.GetFullPath(@"../../BELSAVIO/AssetBundles/" + arg.ResourceVersion+ "/"
                                                      + arg.ResourceTarget + "/");
                var files =
                    System.IO.Directory.GetFiles(path, "*.unity3d", System.IO.SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    // The identifier is the hash code of the file's full path, not of its
                    // contents. Editing a file without moving it leaves the value unchanged.
                    resourceInformations.Add(new ResourceInfo(file.GetHashCode().ToString(), System.IO.Path.GetFileName(file)));
                }

                // The absolute path of the resolved folder becomes a file URL for the asset root.
                response.AssetRootUrl = "file://" + new Uri(path).AbsolutePath;
                response.Resources = resourceInformations.ToArray();
            }
            else
            {
                response.AssetRootUrl = "";
                response.Resources = new ResourceInfo[] {};
            }
            response.ResourcesUpdateTime = GetResoucesUpdateTime(_getGameSettingCount);
            return WithDelay(response);
        }
        
        /// <summary>
        /// Turns a count of seconds into TimeSpan text: 3 gives "00:00:03" and 90 gives "00:01:30".
        /// As the count only grows, each GetGameSetting call yields a new value.
        /// </summary>
        static string GetResoucesUpdateTime(int seconds)
        {
            return TimeSpan.FromSeconds(seconds).ToString();
        }

        /// <summary>
        /// A new option with two empty strings is built on every access.
        /// </summary>
        static GetMastersOption MasterOption => new GetMastersOption("", "");

        /// <summary>
        /// On first access, builds a cache repository from the dummy responses of every master API,
        /// in the argument order the constructor takes. After that the cached instance in _masters
        /// is returned, and CreateSoldierDetail reads the same field.
        /// </summary>
        MasterRepository Masters {
            get
            {
                if (_masters == null)
                {
                    _masters = new CacheMasterRepository(
                        Client.GetDummy<GetUniversalAllianceMastersResponse>("GetUniversalAllianceMasters").Masters,
                        Client.GetDummy<GetAllianceMastersResponse>("GetAllianceMasters").Masters,
                        Client.GetDummy<GetCrystalCastleMastersResponse>("GetCrystalCastleMasters").Masters,
                        Client.GetDummy<GetSkuItemExchangeMastersResponse>("GetSkuItemExchangeMasters").Masters,
                        Client.GetDummy<GetSmallMastersResponse>("GetSmallMasters").Masters,
                        Client.GetDummy<GetVipRankMastersResponse>("GetVipRankMasters").Masters,
                        Client.GetDummy<GetWorldAgeMastersResponse>("GetWorldAgeMasters").Masters,
                        Client.GetDummy<GetBuildingMastersResponse>("GetBuildingMasters").Masters,
                        Client.GetDummy<GetCityPlaceMastersResponse>("GetCityPlaceMasters").Masters,
                        Client.GetDummy<GetConsumableMastersResponse>("GetConsumableMasters").Masters,
                        Client.GetDummy<GetEquipmentMastersResponse>("GetEquipmentMasters").Masters,
                        Client.GetDummy<GetLoginBonusMastersResponse>("GetLoginBonusMasters").Masters,
                        Client.GetDummy<GetEnhancerMastersResponse>("GetEnhancerMasters").Masters,
                        Client.GetDummy<GetMaterialMastersResponse>("GetMaterialMasters").Masters,
                        Client.GetDummy<GetSoldierMastersResponse>("GetSoldierMasters").Masters,
                        Client.GetDummy<GetValiantMastersResponse>("GetValiantMasters").Masters,
                        Client.GetDummy<GetFirstSituationMastersResponse>("GetFirstSituationMasters").Masters,
                        Client.GetDummy<GetTerrainMastersResponse>("GetTerrainMasters").Masters,
                        Client.GetDummy<GetWorldAbilityMastersResponse>("GetWorldAbilityMasters").Masters,
                        Client.GetDummy<GetCityWalkerMastersResponse>("GetCityWalkerMasters").Masters,
                        Client.GetDummy<GetHelpMastersResponse>("GetHelpMasters").Masters,
                        Client.GetDummy<GetHelpGroupMastersResponse>("GetHelpGroupMasters").Masters,
                        Client.GetDummy<GetEquipmentRecipeMastersResponse>("GetEquipmentRecipeMasters").Masters,
                        Client.GetDummy<GetEquipmentSeriesMastersResponse>("GetEquipmentSeriesMasters").Masters,
                        Client.GetDummy<GetInstanceAbilityRedrawRecipeMastersResponse>("GetInstanceAbilityRedrawRecipeMasters").Masters,
                        Client.GetDummy<GetInstanceAbilityAdditionalRedrawRecipeMastersResponse>("GetInstanceAbilityAdditionalRedrawRecipeMasters").Masters,
                        Client.GetDummy<GetTreasureBoxMastersResponse>("GetTreasureBoxMasters").Masters,
                        Client.GetDummy<GetAllianceGiftMastersResponse>("GetAllianceGiftMasters").Masters,
                        Client.GetDummy<GetFieldBossMastersResponse>("GetFieldBossMasters").Masters,
                        Client.GetDummy<GetFieldResourceMastersResponse>("GetFieldResourceMasters").Masters,
                        Client.GetDummy<GetLotteryRewardDisplayMastersResponse>("GetLotteryRewardDisplayMasters").Masters,
                        Client.GetDummy<GetDramaMastersResponse>("GetDramaMasters").Masters,
                        Client.GetDummy<GetEffectiveTitleMastersResponse>("GetEffectiveTitleMasters").Masters,
                        Client.GetDummy<GetHintMastersResponse>("GetHintMasters").Masters,
                        Client.GetDummy<GetGalleryMastersResponse>("GetGalleryMasters").Masters,
                        Client.GetDummy<GetAllianceMissionMastersResponse>("GetAllianceMissionMasters").Masters,
                        Client.GetDummy<GetTroopsSkinMastersResponse>("GetTroopsSkinMasters").Masters,
                        Client.GetDummy<GetEquipmentSuiteSymbolMastersResponse>("GetEquipmentSuiteSymbolMasters").Masters,
                        Client.GetDummy<GetExpeditionAreaGroupMastersResponse>("GetExpeditionAreaGroupMasters").Masters,
                        Client.GetDummy<GetExpeditionDestinationMastersResponse>("GetExpeditionDestinationMasters").Masters,
                        Client.GetDummy<GetNpcEmpireDisplayMastersResponse>("GetNpcEmpireDisplayMasters").Masters,
                        Client.GetDummy<GetValiantSkuGroupMastersResponse>("GetValiantSkuGroupMasters").Masters,
                        Client.GetDummy<GetValiantCoreAbilityMastersResponse>("GetValiantCoreAbilityMasters").Masters,
                        Client.GetDummy<GetValiantTemplateGradeAbilityMastersResponse>("GetValiantTemplateGradeAbilityMasters").Masters);

                }
                return _masters;
            }
        }

        /// <summary>
        /// These master handlers return at once through Task.FromResult, without the delay the
        /// other handlers add.
        /// </summary>
        Task<GetBuildingMastersResponse> GetBuildingMasters(GetBuildingMastersRequest arg) => Task.FromResult(new GetBuildingMastersResponse(Masters.Buildings.ToArray()));
        Task<GetCityPlaceMastersResponse> GetCityPlaceMasters(GetCityPlaceMastersRequest arg) => Task.FromResult(new GetCityPlaceMastersResponse(Masters.CityPlaces.ToArray()));
        Task<GetSoldierMastersResponse> GetSoldierMasters(GetSoldierMastersRequest arg) => Task.FromResult(new GetSoldierMastersResponse(Masters.Soldiers.ToArray()));
        Task<GetValiantMastersResponse> GetValiantMasters(GetValiantMastersRequest arg) => Task.FromResult(new GetValiantMastersResponse(Masters.Valiants.ToArray()));
        Task<GetFirstSituationMastersResponse> GetFirstSituationMasters(GetFirstSituationMastersRequest arg) => Task.FromResult(new GetFirstSituationMastersResponse(Masters.FirstSituations.ToArray()));

        Task<RegisterUserResponse> RegisterUser(RegisterUserRequest arg)
        {
            // Marks the session as a newcomer, so the next GetLoginData strips the first valiant
            // and the alliance.
            _isNewComer = true;
            return WithDelay(new RegisterUserResponse("dummy login token"));
        }

        async Task<LoginResponse> Login(LoginRequest arg)
        {
            // The login bonus and chat mode are applied before the response is built, so later
            // sync calls can see their changes.
            AcquireLoginBonus();
            UpdateChatSynchronizationMode();
            var response = await WithDelay(new LoginResponse(
                "",
                GetResoucesUpdateTime(_getGameSettingCount),
                0));
            return response;
        }


        Task<GetLoginDataResponse> GetLoginData(Null dummy)
        {
            var dif = GetSyncDifferenceBuffer();
            var user = dif.Repository.User.Item;
            // The first valiant is saved on every call, even for a returning user. InitializeHero
            // later re-adds this saved object.
            _valiant = dif.Repository.Valiants.Items.FirstOrDefault();
            // A newcomer's first valiant is taken out, no hero is chosen yet and the user's alliance
            // is cleared. This gives the client a fresh-start state.
            if (_isNewComer && _valiant != null)
            {
                dif.Remove(SyncRepositoryProperties.Valiants, _valiant);
                user.Alliance = null;
                dif.Update(SyncRepositoryProperties.User, user);
                dif.Update(SyncRepositoryProperties.FirstValiantTemplateId, 0);
            }
            

            // The whole repository is sent as a snapshot rather than just the differences.
            // Clearing the differences afterward means the next Confirm returns only changes made
            // after login.
            var syncResult = dif.Repository.ToSyncResult();
            dif.ClearDifferences();

            // The response always reports the agreement state along with the fixed value 0.
            var data = new GetLoginDataResponse(AgreementType.Agreement, 0, syncResult);
            return WithDelay(data);
        }
        
        Task<Null> AcceptUserPolicy(Null dummy) => Task.FromResult((Null)null);

        Task<InitializeHeroResponse> InitializeHero(InitializeHeroRequest arg)
        {
            var dif = GetSyncDifferenceBuffer();
            // Relies on the valiant saved by GetLoginData. The chosen template is written onto
            // that same object before it is added back.
            _valiant.Info.TemplateId = arg.HeroTemplateId;
            dif.Add(SyncRepositoryProperties.Valiants, _valiant);
            _isNewComer = false;
            
            // 英雄テンプレートをセット
            var templateId = _syncDifferenceBuffer.Add(SyncRepositoryProperties.FirstValiantTemplateId, arg.HeroTemplateId);
            
            // Confirm collects the re-added valiant and the template change. The value returned by
            // the Add call above is sent back as the template id, along with the confirmed
            // valiants and user.
            var sync = dif.Confirm();
            return WithDelay(new InitializeHeroResponse(templateId, sync.Valiants, sync.User));
        }
        
        /// <summary>
        /// The request is discarded, and only the delay is simulated.
        /// </summary>
        Task<Null> LogUnexpectedException(LogUnexpectedExceptionRequest arg) => WithDelay((Null)null);

        #endregion
    }
}
