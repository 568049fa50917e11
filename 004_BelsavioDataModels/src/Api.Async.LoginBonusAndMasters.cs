/*
 * Sends the login-bonus read and a set of master-data fetches through the shared _client field.
 * Each Async method passes its request object, an operation name string, the cancellation token
 * and the progress reporter to _client.SendAsync, and returns that Task as it is. Most fetches
 * have a matching Register...Mock method. It stores a delegate under the same name string through
 * AddDummyLogic, but only when _client is a GeneratedCommon.Api.DummyApiClient; with any other
 * client the registration is skipped without error. Which path a call takes depends only on what
 * _client holds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {

        /// <summary>
        /// The method is not marked async, so the Task from SendAsync is returned directly. If
        /// SendAsync throws before it produces a Task, that exception reaches the caller at the
        /// call itself, not through the Task. ct defaults to CancellationToken.None and progress to
        /// null, and both are passed on unchanged.
        /// </summary>
        public Task<ReadLoginBonusResponse> ReadLoginBonusAsync(ReadLoginBonusRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The string "ReadLoginBonus" names the operation for _client, and the two generic
            // arguments fix the request and response types that SendAsync works with for it.
            return _client.SendAsync<Belsavio.DataModels.ReadLoginBonusRequest, Belsavio.DataModels.ReadLoginBonusResponse>("ReadLoginBonus", arg, ct, progress);
        }

        /// <summary>
        /// f is only wrapped here, not called. A null f is accepted at registration and fails later
        /// with a NullReferenceException, when the wrapper is invoked.
        /// </summary>
        public void RegisterGetUniversalAllianceMastersMock(Func<GetUniversalAllianceMastersRequest, System.Threading.Tasks.Task<GetUniversalAllianceMastersResponse>> f)
        {
            // The is pattern is false for a null _client or for any other client type, so in those
            // cases the method returns with no effect and no exception.
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // The wrapper casts the untyped argument back to
                // GetUniversalAllianceMastersRequest. An object of another type throws
                // InvalidCastException, while null passes the cast and reaches f as null. The key
                // matches the string that GetUniversalAllianceMastersAsync sends.
                dummyClient.AddDummyLogic("GetUniversalAllianceMasters", arg => f((GetUniversalAllianceMastersRequest)arg));
            }
        }

        /// <summary>
        /// This uses the same forwarding pattern as ReadLoginBonusAsync, under the name that the
        /// mock above registers.
        /// </summary>
        public Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMastersAsync(GetUniversalAllianceMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetUniversalAllianceMastersRequest, Belsavio.DataModels.GetUniversalAllianceMastersResponse>("GetUniversalAllianceMasters", arg, ct, progress);
        }

        /// <summary>
        /// Example: on a dummy client, RegisterGetAllianceMastersMock(r =&gt;
        /// Task.FromResult(resp)) stores the wrapper under "GetAllianceMasters". That is the exact
        /// string GetAllianceMastersAsync passes to SendAsync.
        /// </summary>
        public void RegisterGetAllianceMastersMock(Func<GetAllianceMastersRequest, System.Threading.Tasks.Task<GetAllianceMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // The registration key and the SendAsync name below are separate literals.
                // Renaming one without the other leaves them different strings.
                dummyClient.AddDummyLogic("GetAllianceMasters", arg => f((GetAllianceMastersRequest)arg));
            }
        }

        /// <summary>
        /// arg is handed on with no null check in this method, so whatever the caller passes
        /// reaches SendAsync.
        /// </summary>
        public Task<GetAllianceMastersResponse> GetAllianceMastersAsync(GetAllianceMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetAllianceMastersRequest, Belsavio.DataModels.GetAllianceMastersResponse>("GetAllianceMasters", arg, ct, progress);
        }

        /// <summary>
        /// f must return a Task&lt;GetVipRankMastersResponse&gt;. A synchronous stub can wrap its
        /// result with Task.FromResult.
        /// </summary>
        public void RegisterGetVipRankMastersMock(Func<GetVipRankMastersRequest, System.Threading.Tasks.Task<GetVipRankMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This registers under "GetVipRankMasters", the same string that
                // GetVipRankMastersAsync sends.
                dummyClient.AddDummyLogic("GetVipRankMasters", arg => f((GetVipRankMastersRequest)arg));
            }
        }

        /// <summary>
        /// The progress reporter is forwarded as given. Whether and how often it is reported to is
        /// left to _client.
        /// </summary>
        public Task<GetVipRankMastersResponse> GetVipRankMastersAsync(GetVipRankMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetVipRankMastersRequest, Belsavio.DataModels.GetVipRankMastersResponse>("GetVipRankMasters", arg, ct, progress);
        }

        /// <summary>
        /// This has the same skip-unless-dummy rule as the other Register methods. Calling it on a
        /// non-dummy client gives no sign that nothing was stored.
        /// </summary>
        public void RegisterGetSmallMastersMock(Func<GetSmallMastersRequest, System.Threading.Tasks.Task<GetSmallMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetSmallMasters", arg => f((GetSmallMastersRequest)arg));
            }
        }

        /// <summary>
        /// The cancellation token is only forwarded. This method never checks it itself.
        /// </summary>
        public Task<GetSmallMastersResponse> GetSmallMastersAsync(GetSmallMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetSmallMastersRequest, Belsavio.DataModels.GetSmallMastersResponse>("GetSmallMasters", arg, ct, progress);
        }


        /// <summary>
        /// This is a plain forwarder under "GetBuildingMasters", with the request and response
        /// types fixed by the generic arguments.
        /// </summary>
        public Task<GetBuildingMastersResponse> GetBuildingMastersAsync(GetBuildingMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetBuildingMastersRequest, Belsavio.DataModels.GetBuildingMastersResponse>("GetBuildingMasters", arg, ct, progress);
        }


        /// <summary>
        /// This forwards under "GetCityPlaceMasters". Any exception or cancellation comes from the
        /// Task that _client returns.
        /// </summary>
        public Task<GetCityPlaceMastersResponse> GetCityPlaceMastersAsync(GetCityPlaceMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetCityPlaceMastersRequest, Belsavio.DataModels.GetCityPlaceMastersResponse>("GetCityPlaceMasters", arg, ct, progress);
        }

        /// <summary>
        /// f receives the request already cast to GetConsumableMastersRequest, so the stub can read
        /// its fields directly.
        /// </summary>
        public void RegisterGetConsumableMastersMock(Func<GetConsumableMastersRequest, System.Threading.Tasks.Task<GetConsumableMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // The stored key is "GetConsumableMasters", which matches the literal in
                // GetConsumableMastersAsync.
                dummyClient.AddDummyLogic("GetConsumableMasters", arg => f((GetConsumableMastersRequest)arg));
            }
        }

        /// <summary>
        /// The return type pins the response to GetConsumableMastersResponse through the second
        /// generic argument of SendAsync.
        /// </summary>
        public Task<GetConsumableMastersResponse> GetConsumableMastersAsync(GetConsumableMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetConsumableMastersRequest, Belsavio.DataModels.GetConsumableMastersResponse>("GetConsumableMasters", arg, ct, progress);
        }

        /// <summary>
        /// This key is "GetLoginBonusMasters". It is a different string from the "ReadLoginBonus"
        /// name that ReadLoginBonusAsync sends, so the two calls use separate names.
        /// </summary>
        public void RegisterGetLoginBonusMastersMock(Func<GetLoginBonusMastersRequest, System.Threading.Tasks.Task<GetLoginBonusMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // A request of the wrong type makes the cast throw InvalidCastException inside the
                // wrapper, at the time the wrapper runs.
                dummyClient.AddDummyLogic("GetLoginBonusMasters", arg => f((GetLoginBonusMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetLoginBonusMasters", the name that
        /// RegisterGetLoginBonusMastersMock uses.
        /// </summary>
        public Task<GetLoginBonusMastersResponse> GetLoginBonusMastersAsync(GetLoginBonusMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetLoginBonusMastersRequest, Belsavio.DataModels.GetLoginBonusMastersResponse>("GetLoginBonusMasters", arg, ct, progress);
        }

        /// <summary>
        /// This key, "GetEquipmentMasters", is a different literal from
        /// "GetEquipmentRecipeMasters", which the recipe mock further down uses.
        /// </summary>
        public void RegisterGetEquipmentMastersMock(Func<GetEquipmentMastersRequest, System.Threading.Tasks.Task<GetEquipmentMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // The cast target is GetEquipmentMastersRequest, matching the first type parameter
                // of f.
                dummyClient.AddDummyLogic("GetEquipmentMasters", arg => f((GetEquipmentMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetEquipmentMasters", with no extra processing of the response.
        /// </summary>
        public Task<GetEquipmentMastersResponse> GetEquipmentMastersAsync(GetEquipmentMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetEquipmentMastersRequest, Belsavio.DataModels.GetEquipmentMastersResponse>("GetEquipmentMasters", arg, ct, progress);
        }

        /// <summary>
        /// The same null-f rule applies: the failure appears only when the wrapper is invoked.
        /// </summary>
        public void RegisterGetEnhancerMastersMock(Func<GetEnhancerMastersRequest, System.Threading.Tasks.Task<GetEnhancerMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches the string in GetEnhancerMastersAsync.
                dummyClient.AddDummyLogic("GetEnhancerMasters", arg => f((GetEnhancerMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetEnhancerMasters".
        /// </summary>
        public Task<GetEnhancerMastersResponse> GetEnhancerMastersAsync(GetEnhancerMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetEnhancerMastersRequest, Belsavio.DataModels.GetEnhancerMastersResponse>("GetEnhancerMasters", arg, ct, progress);
        }

        /// <summary>
        /// The registration is stored only on a DummyApiClient. Other clients ignore it.
        /// </summary>
        public void RegisterGetMaterialMastersMock(Func<GetMaterialMastersRequest, System.Threading.Tasks.Task<GetMaterialMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches the literal sent by GetMaterialMastersAsync.
                dummyClient.AddDummyLogic("GetMaterialMasters", arg => f((GetMaterialMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetMaterialMasters".
        /// </summary>
        public Task<GetMaterialMastersResponse> GetMaterialMastersAsync(GetMaterialMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetMaterialMastersRequest, Belsavio.DataModels.GetMaterialMastersResponse>("GetMaterialMasters", arg, ct, progress);
        }


        /// <summary>
        /// This forwards under "GetSoldierMasters", using the same pass-through of token and
        /// progress.
        /// </summary>
        public Task<GetSoldierMastersResponse> GetSoldierMastersAsync(GetSoldierMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetSoldierMastersRequest, Belsavio.DataModels.GetSoldierMastersResponse>("GetSoldierMasters", arg, ct, progress);
        }


        /// <summary>
        /// This forwards under "GetValiantMasters".
        /// </summary>
        public Task<GetValiantMastersResponse> GetValiantMastersAsync(GetValiantMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetValiantMastersRequest, Belsavio.DataModels.GetValiantMastersResponse>("GetValiantMasters", arg, ct, progress);
        }


        /// <summary>
        /// This forwards under "GetFirstSituationMasters". Like the other forwarders, it returns
        /// the Task that _client creates rather than awaiting it.
        /// </summary>
        public Task<GetFirstSituationMastersResponse> GetFirstSituationMastersAsync(GetFirstSituationMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetFirstSituationMastersRequest, Belsavio.DataModels.GetFirstSituationMastersResponse>("GetFirstSituationMasters", arg, ct, progress);
        }

        /// <summary>
        /// f produces the Task&lt;GetTerrainMastersResponse&gt; that the dummy client works with
        /// for this name.
        /// </summary>
        public void RegisterGetTerrainMastersMock(Func<GetTerrainMastersRequest, System.Threading.Tasks.Task<GetTerrainMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches the literal in GetTerrainMastersAsync.
                dummyClient.AddDummyLogic("GetTerrainMasters", arg => f((GetTerrainMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetTerrainMasters".
        /// </summary>
        public Task<GetTerrainMastersResponse> GetTerrainMastersAsync(GetTerrainMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetTerrainMastersRequest, Belsavio.DataModels.GetTerrainMastersResponse>("GetTerrainMasters", arg, ct, progress);
        }

        /// <summary>
        /// The delegate is captured in a lambda, so f stays referenced for as long as the dummy
        /// client holds that lambda.
        /// </summary>
        public void RegisterGetWorldAbilityMastersMock(Func<GetWorldAbilityMastersRequest, System.Threading.Tasks.Task<GetWorldAbilityMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key is "GetWorldAbilityMasters", the same as the string sent below.
                dummyClient.AddDummyLogic("GetWorldAbilityMasters", arg => f((GetWorldAbilityMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetWorldAbilityMasters".
        /// </summary>
        public Task<GetWorldAbilityMastersResponse> GetWorldAbilityMastersAsync(GetWorldAbilityMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetWorldAbilityMastersRequest, Belsavio.DataModels.GetWorldAbilityMastersResponse>("GetWorldAbilityMasters", arg, ct, progress);
        }

        /// <summary>
        /// Its behaviour matches the other Register methods: the mock is stored on a dummy client
        /// and ignored on any other.
        /// </summary>
        public void RegisterGetCityWalkerMastersMock(Func<GetCityWalkerMastersRequest, System.Threading.Tasks.Task<GetCityWalkerMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches GetCityWalkerMastersAsync.
                dummyClient.AddDummyLogic("GetCityWalkerMasters", arg => f((GetCityWalkerMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetCityWalkerMasters".
        /// </summary>
        public Task<GetCityWalkerMastersResponse> GetCityWalkerMastersAsync(GetCityWalkerMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetCityWalkerMastersRequest, Belsavio.DataModels.GetCityWalkerMastersResponse>("GetCityWalkerMasters", arg, ct, progress);
        }

        /// <summary>
        /// "GetHelpMasters" and "GetHelpGroupMasters" are distinct keys, so each has its own
        /// registration.
        /// </summary>
        public void RegisterGetHelpMastersMock(Func<GetHelpMastersRequest, System.Threading.Tasks.Task<GetHelpMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // The cast is to GetHelpMastersRequest, not the help-group request type.
                dummyClient.AddDummyLogic("GetHelpMasters", arg => f((GetHelpMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetHelpMasters".
        /// </summary>
        public Task<GetHelpMastersResponse> GetHelpMastersAsync(GetHelpMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetHelpMastersRequest, Belsavio.DataModels.GetHelpMastersResponse>("GetHelpMasters", arg, ct, progress);
        }

        /// <summary>
        /// This registers the help-group counterpart of the method above.
        /// </summary>
        public void RegisterGetHelpGroupMastersMock(Func<GetHelpGroupMastersRequest, System.Threading.Tasks.Task<GetHelpGroupMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches GetHelpGroupMastersAsync.
                dummyClient.AddDummyLogic("GetHelpGroupMasters", arg => f((GetHelpGroupMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetHelpGroupMasters".
        /// </summary>
        public Task<GetHelpGroupMastersResponse> GetHelpGroupMastersAsync(GetHelpGroupMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetHelpGroupMastersRequest, Belsavio.DataModels.GetHelpGroupMastersResponse>("GetHelpGroupMasters", arg, ct, progress);
        }

        /// <summary>
        /// This follows the same mock pattern as the others. The long type names only change the
        /// cast target and the key string.
        /// </summary>
        public void RegisterGetInstanceAbilityRedrawRecipeMastersMock(Func<GetInstanceAbilityRedrawRecipeMastersRequest, System.Threading.Tasks.Task<GetInstanceAbilityRedrawRecipeMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches the literal in GetInstanceAbilityRedrawRecipeMastersAsync.
                dummyClient.AddDummyLogic("GetInstanceAbilityRedrawRecipeMasters", arg => f((GetInstanceAbilityRedrawRecipeMastersRequest)arg));
            }
        }

        /// <summary>
        /// This forwards under "GetInstanceAbilityRedrawRecipeMasters".
        /// </summary>
        public Task<GetInstanceAbilityRedrawRecipeMastersResponse> GetInstanceAbilityRedrawRecipeMastersAsync(GetInstanceAbilityRedrawRecipeMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersRequest, Belsavio.DataModels.GetInstanceAbilityRedrawRecipeMastersResponse>("GetInstanceAbilityRedrawRecipeMasters", arg, ct, progress);
        }

        /// <summary>
        /// Its key is separate from the one that RegisterGetEquipmentMastersMock stores.
        /// </summary>
        public void RegisterGetEquipmentRecipeMastersMock(Func<GetEquipmentRecipeMastersRequest, System.Threading.Tasks.Task<GetEquipmentRecipeMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                // This key matches the string in GetEquipmentRecipeMastersAsync.
                dummyClient.AddDummyLogic("GetEquipmentRecipeMasters", arg => f((GetEquipmentRecipeMastersRequest)arg));
            }
        }

        /// <summary>
        /// This is the last forwarder here, under "GetEquipmentRecipeMasters", following the same
        /// rules as ReadLoginBonusAsync.
        /// </summary>
        public Task<GetEquipmentRecipeMastersResponse> GetEquipmentRecipeMastersAsync(GetEquipmentRecipeMastersRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            return _client.SendAsync<Belsavio.DataModels.GetEquipmentRecipeMastersRequest, Belsavio.DataModels.GetEquipmentRecipeMastersResponse>("GetEquipmentRecipeMasters", arg, ct, progress);
        }

    }
}
