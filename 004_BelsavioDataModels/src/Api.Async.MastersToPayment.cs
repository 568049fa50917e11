/*
 * Connects typed protobuf request and response messages to the command-based client held in
 * _client, one endpoint per method. The endpoints cover master data lookups, push notification and
 * daily barrier settings, player configuration, SKU purchase and lineup, charge coin detail, birth
 * date and point shop items. Each ...Async method sends a fixed command string and its request, or
 * a new protobuf Empty when it takes none, through _client.InvokeCommandAsync, passing on the
 * cancellation token and progress reporter. It then reads the typed reply with PopMessage and the
 * response type's Parser. Each Register...Mock method does something only when _client is a
 * DummyApiClient: it stores a delegate under the same command string that parses the payload into
 * the request type, runs the supplied function and upcasts its result to IMessage, so a mock has
 * to be registered before the call it should answer.
 */
using System;
using System.Threading.Tasks;

using System.Threading;
using System.Collections.Concurrent;
using UniRx;

namespace Belsavio.DataModels
{
    public partial class Api : global::Generated.Api.IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable
    {
        /// <summary>
        /// Installs a test handler for GetEquipmentSeriesMasters. f is not run here; it runs each
        /// time the dummy client executes the stored lambda for this command, once per matching
        /// call.
        /// </summary>
        public void RegisterGetEquipmentSeriesMastersMock( Func<GetEquipmentSeriesMastersRequest, System.Threading.Tasks.Task<GetEquipmentSeriesMastersResponse>> f )
        {
            // The as cast yields null instead of throwing when _client is some other client type,
            // and the null check below relies on that to skip registration.
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            // With a non-dummy client nothing is stored and no error is raised, so a mock
            // registered against that client is dropped without notice.
            if ( dummyApiClient != null )
            {
                // The lambda turns the raw payload t into the typed request, and ContinueWith
                // upcasts the typed response to IMessage so every command shares one delegate
                // shape. ContinueWith runs whatever the outcome, and reading tt.Result on a
                // faulted or canceled task throws an AggregateException, which then reaches
                // whoever awaits the dummy call.
                dummyApiClient.AddDummyLogic( "GetEquipmentSeriesMasters",
                                              t => f( GetEquipmentSeriesMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// There is no try or catch, so exceptions and cancellation from InvokeCommandAsync or
        /// PopMessage propagate unchanged to the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<GetEquipmentSeriesMastersResponse> GetEquipmentSeriesMastersAsync( GetEquipmentSeriesMastersRequest arg,
                                                                                                                     System.Threading.CancellationToken ct,
                                                                                                                     System.IProgress<float> progress)
        {
            // The command string matches the one the mock above registers. PopMessage receives
            // GetEquipmentSeriesMastersResponse.Parser, which fixes the type the reply is read as,
            // so the string and the parser must name the same endpoint.
            return (await _client.InvokeCommandAsync( "GetEquipmentSeriesMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetEquipmentSeriesMastersResponse.Parser );
        }
        /// <summary>
        /// Same registration pattern keyed by "GetTreasureBoxMasters". If f returns null instead of
        /// a Task, the NullReferenceException surfaces when the dummy client runs the lambda, not
        /// at registration.
        /// </summary>
        public void RegisterGetTreasureBoxMastersMock( Func<GetTreasureBoxMastersRequest, System.Threading.Tasks.Task<GetTreasureBoxMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // The key string and the request parser both have to follow the treasure box
                // endpoint; reusing another endpoint's parser would decode the payload as the
                // wrong message type.
                dummyApiClient.AddDummyLogic( "GetTreasureBoxMasters",
                                              t => f( GetTreasureBoxMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Awaits the command, then decodes with the treasure box response parser. A cancellation
        /// signaled through ct surfaces from the await as whatever the client raises.
        /// </summary>
        public async System.Threading.Tasks.Task<GetTreasureBoxMastersResponse> GetTreasureBoxMastersAsync( GetTreasureBoxMastersRequest arg,
                                                                                                             System.Threading.CancellationToken ct,
                                                                                                             System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetTreasureBoxMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetTreasureBoxMastersResponse.Parser );
        }
        /// <summary>
        /// Alliance gift mock; registering again under the same command string is passed to
        /// AddDummyLogic as is, and how a duplicate is treated is decided there.
        /// </summary>
        public void RegisterGetAllianceGiftMastersMock( Func<GetAllianceGiftMastersRequest, System.Threading.Tasks.Task<GetAllianceGiftMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // Keyed by "GetAllianceGiftMasters", the exact string GetAllianceGiftMastersAsync
                // sends.
                dummyApiClient.AddDummyLogic( "GetAllianceGiftMasters",
                                              t => f( GetAllianceGiftMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Mirrors the other master lookups: request in, command string, reply decoded with the
        /// matching response parser.
        /// </summary>
        public async System.Threading.Tasks.Task<GetAllianceGiftMastersResponse> GetAllianceGiftMastersAsync( GetAllianceGiftMastersRequest arg,
                                                                                                               System.Threading.CancellationToken ct,
                                                                                                               System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetAllianceGiftMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetAllianceGiftMastersResponse.Parser );
        }
        /// <summary>
        /// Field boss mock; f gets a request rebuilt from the payload bytes, not the object the
        /// caller passed to GetFieldBossMastersAsync.
        /// </summary>
        public void RegisterGetFieldBossMastersMock( Func<GetFieldBossMastersRequest, System.Threading.Tasks.Task<GetFieldBossMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // The parse happens inside the lambda, so a payload that fails to parse throws
                // during the dummy call rather than here.
                dummyApiClient.AddDummyLogic( "GetFieldBossMasters",
                                              t => f( GetFieldBossMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// progress is handed to InvokeCommandAsync unchanged; null is passed through as well, and
        /// what it means is left to the client.
        /// </summary>
        public async System.Threading.Tasks.Task<GetFieldBossMastersResponse> GetFieldBossMastersAsync( GetFieldBossMastersRequest arg,
                                                                                                         System.Threading.CancellationToken ct,
                                                                                                         System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetFieldBossMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetFieldBossMastersResponse.Parser );
        }
        /// <summary>
        /// Field resource mock, same as the previous ones apart from the command string and message
        /// types.
        /// </summary>
        public void RegisterGetFieldResourceMastersMock( Func<GetFieldResourceMastersRequest, System.Threading.Tasks.Task<GetFieldResourceMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetFieldResourceMasters",
                                              t => f( GetFieldResourceMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Returns the field resource reply decoded by its own parser. The two method pairs above
        /// and below differ only in these names.
        /// </summary>
        public async System.Threading.Tasks.Task<GetFieldResourceMastersResponse> GetFieldResourceMastersAsync( GetFieldResourceMastersRequest arg,
                                                                                                                 System.Threading.CancellationToken ct,
                                                                                                                 System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetFieldResourceMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetFieldResourceMastersResponse.Parser );
        }
        /// <summary>
        /// Lottery reward display mock; the longer name changes nothing in the flow, but the string
        /// must still match character for character.
        /// </summary>
        public void RegisterGetLotteryRewardDisplayMastersMock( Func<GetLotteryRewardDisplayMastersRequest, System.Threading.Tasks.Task<GetLotteryRewardDisplayMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetLotteryRewardDisplayMasters",
                                              t => f( GetLotteryRewardDisplayMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Sends "GetLotteryRewardDisplayMasters" and decodes with the lottery reward display
        /// response parser.
        /// </summary>
        public async System.Threading.Tasks.Task<GetLotteryRewardDisplayMastersResponse> GetLotteryRewardDisplayMastersAsync( GetLotteryRewardDisplayMastersRequest arg,
                                                                                                                               System.Threading.CancellationToken ct,
                                                                                                                               System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetLotteryRewardDisplayMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetLotteryRewardDisplayMastersResponse.Parser );
        }
        /// <summary>
        /// Drama master mock. Because ContinueWith does not await inside the lambda, the returned
        /// task completes only after both f's task and the upcast continuation have finished.
        /// </summary>
        public void RegisterGetDramaMastersMock( Func<GetDramaMastersRequest, System.Threading.Tasks.Task<GetDramaMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetDramaMasters",
                                              t => f( GetDramaMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Drama master lookup through the shared InvokeCommandAsync and PopMessage path.
        /// </summary>
        public async System.Threading.Tasks.Task<GetDramaMastersResponse> GetDramaMastersAsync( GetDramaMastersRequest arg,
                                                                                                 System.Threading.CancellationToken ct,
                                                                                                 System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetDramaMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetDramaMastersResponse.Parser );
        }
        /// <summary>
        /// Effective title mock, keyed by "GetEffectiveTitleMasters".
        /// </summary>
        public void RegisterGetEffectiveTitleMastersMock( Func<GetEffectiveTitleMastersRequest, System.Threading.Tasks.Task<GetEffectiveTitleMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetEffectiveTitleMasters",
                                              t => f( GetEffectiveTitleMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Same shape as the other master fetches, using the effective title response parser.
        /// </summary>
        public async System.Threading.Tasks.Task<GetEffectiveTitleMastersResponse> GetEffectiveTitleMastersAsync( GetEffectiveTitleMastersRequest arg,
                                                                                                                   System.Threading.CancellationToken ct,
                                                                                                                   System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetEffectiveTitleMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetEffectiveTitleMastersResponse.Parser );
        }
        /// <summary>
        /// Example: after a hint mock is registered on a dummy client, GetHintMastersAsync(req, ct,
        /// p) sends "GetHintMasters" with req. f then receives a GetHintMastersRequest parsed from
        /// the payload, and its response comes back as IMessage.
        /// </summary>
        public void RegisterGetHintMastersMock( Func<GetHintMastersRequest, System.Threading.Tasks.Task<GetHintMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetHintMasters",
                                              t => f( GetHintMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// In the example above, PopMessage then reads that IMessage result with
        /// GetHintMastersResponse.Parser and returns it typed to the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<GetHintMastersResponse> GetHintMastersAsync( GetHintMastersRequest arg,
                                                                                              System.Threading.CancellationToken ct,
                                                                                              System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetHintMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetHintMastersResponse.Parser );
        }
        /// <summary>
        /// Alliance mission mock, with the same cast, null check and parse-then-upcast lambda as
        /// the others.
        /// </summary>
        public void RegisterGetAllianceMissionMastersMock( Func<GetAllianceMissionMastersRequest, System.Threading.Tasks.Task<GetAllianceMissionMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetAllianceMissionMasters",
                                              t => f( GetAllianceMissionMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Alliance mission lookup; the reply is typed only by the parser passed to PopMessage.
        /// </summary>
        public async System.Threading.Tasks.Task<GetAllianceMissionMastersResponse> GetAllianceMissionMastersAsync( GetAllianceMissionMastersRequest arg,
                                                                                                                     System.Threading.CancellationToken ct,
                                                                                                                     System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetAllianceMissionMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetAllianceMissionMastersResponse.Parser );
        }
        /// <summary>
        /// Mock for the valiant template grade ability command; the payload is parsed as
        /// GetValiantTemplateGradeAbilityMastersRequest.
        /// </summary>
        public void RegisterGetValiantTemplateGradeAbilityMastersMock( Func<GetValiantTemplateGradeAbilityMastersRequest, System.Threading.Tasks.Task<GetValiantTemplateGradeAbilityMastersResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetValiantTemplateGradeAbilityMasters",
                                              t => f( GetValiantTemplateGradeAbilityMastersRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Last master lookup in this group, using the same forwarding of ct and progress.
        /// </summary>
        public async System.Threading.Tasks.Task<GetValiantTemplateGradeAbilityMastersResponse> GetValiantTemplateGradeAbilityMastersAsync( GetValiantTemplateGradeAbilityMastersRequest arg,
                                                                                                                                             System.Threading.CancellationToken ct,
                                                                                                                                             System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetValiantTemplateGradeAbilityMasters",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetValiantTemplateGradeAbilityMastersResponse.Parser );
        }
        
        /// <summary>
        /// The reply is decoded as System.Null, the same type SetPlayerConfig returns, so the
        /// caller learns success from the task completing without a thrown exception.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Null> SetPushNotificationSettingAsync( SetPushNotificationSettingRequest arg,
                                                                                                System.Threading.CancellationToken ct,
                                                                                                System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "SetPushNotificationSetting",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( System.Null.Parser );
        }
        
        /// <summary>
        /// Takes no request object; a new protobuf Empty is created on every call and sent as the
        /// request argument.
        /// </summary>
        public async System.Threading.Tasks.Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync( System.Threading.CancellationToken ct,
                                                                                                                       System.IProgress<float> progress)
        {
            // A fresh Empty per call means nothing is shared between concurrent calls on the
            // request side.
            return (await _client.InvokeCommandAsync( "GetPushNotificationSetting",
                                                      new Google.Protobuf.WellKnownTypes.Empty(),
                                                      ct,
                                                      progress)).PopMessage( GetPushNotificationSettingResponse.Parser );
        }
        
        /// <summary>
        /// Sends the daily barrier enabled request and returns the typed reply from
        /// SetDailyBarrierEnabledResponse.Parser.
        /// </summary>
        public async System.Threading.Tasks.Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync( SetDailyBarrierEnabledRequest arg,
                                                                                                               System.Threading.CancellationToken ct,
                                                                                                               System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "SetDailyBarrierEnabled",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( SetDailyBarrierEnabledResponse.Parser );
        }
        
        /// <summary>
        /// Daily barrier start time update, a one-way request with a typed response, using the same
        /// path as the setter above.
        /// </summary>
        public async System.Threading.Tasks.Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync( UpdateDailyBarrierStartTimeRequest arg,
                                                                                                                         System.Threading.CancellationToken ct,
                                                                                                                         System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "UpdateDailyBarrierStartTime",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( UpdateDailyBarrierStartTimeResponse.Parser );
        }
        /// <summary>
        /// Mock for a command whose reply type is System.Null; f must still return a
        /// Task&lt;System.Null&gt;, because the continuation reads tt.Result and upcasts it.
        /// </summary>
        public void RegisterSetPlayerConfigMock( Func<SetPlayerConfigRequest, System.Threading.Tasks.Task<System.Null>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // Keyed by "SetPlayerConfig", the same string SetPlayerConfigAsync sends.
                dummyApiClient.AddDummyLogic( "SetPlayerConfig",
                                              t => f( SetPlayerConfigRequest.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Sends the player config request and decodes the reply with System.Null.Parser, so it
        /// yields no typed data.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Null> SetPlayerConfigAsync( SetPlayerConfigRequest arg,
                                                                                     System.Threading.CancellationToken ct,
                                                                                     System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "SetPlayerConfig",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( System.Null.Parser );
        }
        /// <summary>
        /// The handler's argument is parsed from the payload as System.Null, not as the Empty
        /// message GetPlayerConfigAsync sends.
        /// </summary>
        public void RegisterGetPlayerConfigMock( Func<System.Null, System.Threading.Tasks.Task<GetPlayerConfigResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // Registers under "GetPlayerConfig"; f's GetPlayerConfigResponse is upcast to
                // IMessage like every other mock result.
                dummyApiClient.AddDummyLogic( "GetPlayerConfig",
                                              t => f( System.Null.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Parameterless fetch: only ct and progress come from the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<GetPlayerConfigResponse> GetPlayerConfigAsync( System.Threading.CancellationToken ct,
                                                                                                System.IProgress<float> progress)
        {
            // An Empty is sent as the request; the reply is read with
            // GetPlayerConfigResponse.Parser.
            return (await _client.InvokeCommandAsync( "GetPlayerConfig",
                                                      new Google.Protobuf.WellKnownTypes.Empty(),
                                                      ct,
                                                      progress)).PopMessage( GetPlayerConfigResponse.Parser );
        }
        
        /// <summary>
        /// Sends the purchase request once per call. Nothing here retries or removes duplicates, so
        /// two calls send two BuySkuItem commands.
        /// </summary>
        public async System.Threading.Tasks.Task<BuySkuItemResponse> BuySkuItemAsync( BuySkuItemRequest arg,
                                                                                      System.Threading.CancellationToken ct,
                                                                                      System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "BuySkuItem",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( BuySkuItemResponse.Parser );
        }
        
        /// <summary>
        /// Fetches the SKU lineup for the given request; the reply is decoded with
        /// GetSkuLineupResponse.Parser.
        /// </summary>
        public async System.Threading.Tasks.Task<GetSkuLineupResponse> GetSkuLineupAsync( GetSkuLineupRequest arg,
                                                                                          System.Threading.CancellationToken ct,
                                                                                          System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetSkuLineup",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( GetSkuLineupResponse.Parser );
        }
        /// <summary>
        /// Recommended lineup mock; as with GetPlayerConfig, f receives a System.Null parsed from
        /// the payload.
        /// </summary>
        public void RegisterSynchronizeRecommendedLineupMock( Func<System.Null, System.Threading.Tasks.Task<SynchronizeRecommendedLineupResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // The string must equal the one SynchronizeRecommendedLineupAsync sends for the
                // dummy client to route that call here.
                dummyApiClient.AddDummyLogic( "SynchronizeRecommendedLineup",
                                              t => f( System.Null.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
        
        /// <summary>
        /// Sends an Empty request under "SynchronizeRecommendedLineup" and returns the typed
        /// synchronization reply.
        /// </summary>
        public async System.Threading.Tasks.Task<SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineupAsync( System.Threading.CancellationToken ct,
                                                                                                                          System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "SynchronizeRecommendedLineup",
                                                      new Google.Protobuf.WellKnownTypes.Empty(),
                                                      ct,
                                                      progress)).PopMessage( SynchronizeRecommendedLineupResponse.Parser );
        }
        
        /// <summary>
        /// Parameterless query sending an Empty, decoded with GetChargeCoinDetailResponse.Parser.
        /// </summary>
        public async System.Threading.Tasks.Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync( System.Threading.CancellationToken ct,
                                                                                                         System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "GetChargeCoinDetail",
                                                      new Google.Protobuf.WellKnownTypes.Empty(),
                                                      ct,
                                                      progress)).PopMessage( GetChargeCoinDetailResponse.Parser );
        }
        
        /// <summary>
        /// Sends the birth date request as given; the reply is read with
        /// SetBirthDateResponse.Parser.
        /// </summary>
        public async System.Threading.Tasks.Task<SetBirthDateResponse> SetBirthDateAsync( SetBirthDateRequest arg,
                                                                                          System.Threading.CancellationToken ct,
                                                                                          System.IProgress<float> progress)
        {
            return (await _client.InvokeCommandAsync( "SetBirthDate",
                                                      arg,
                                                      ct,
                                                      progress)).PopMessage( SetBirthDateResponse.Parser );
        }
        /// <summary>
        /// Point shop items mock, registered under the same rules as the others: active only with a
        /// DummyApiClient, with f receiving a System.Null parsed from the payload.
        /// </summary>
        public void RegisterGetPointShopItemsMock( Func<System.Null, System.Threading.Tasks.Task<GetPointShopItemsResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                // Keyed by "GetPointShopItems"; f's response is upcast to IMessage before the
                // dummy client receives it.
                dummyApiClient.AddDummyLogic( "GetPointShopItems",
                                              t => f( System.Null.Parser.ParseFrom( t ) ).ContinueWith(
                                                  tt => (IMessage)tt.Result ) );
            }
        }
    }
}
