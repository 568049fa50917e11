/*
 * Sends master-data requests to the server for five IMasterApi operations, each as one POST to its
 * own fixed path. Each method follows the same order: OnRequest receives the operation name and
 * the request, _client.Post sends the request and awaits a typed response, and OnResponse receives
 * the same name with the result inside a finally block. Because of that block, once OnRequest
 * returns, OnResponse is reached whether the post completes, throws or is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api
        : IApi
        , ILoginApi
        , IPortableAccountApi
        , ISocialAccountApi
        , IAdminToolsApi
        , IStartupApi
        , ColosseumApi
        , IAllianceApi
        , IAnnouncementApi
        , IApiVip
        , IBlacklistApi
        , IBookmarkApi
        , IChatApi
        , ICityApi
        , ICollaborationApi
        , ITorvatraPaymentApi
        , IFieldApi
        , IHeroApi
        , IInvitationApi
        , IItemApi
        , IJobApi
        , ILoginBonusApi
        , IMasterApi
        , IOptionApi
        , IPaymentApi
        , IPointShopApi
        , IProfileApi
        , IQuestApi
        , IRankingApi
        , IRankingEventApi
        , IReportApi
        , IResearchApi
        , ISerialCodeApi
        , IShopApi
        , ISoldierApi
        , IUpdateApi
        , IWarEventApi
        , IWorldApi
        , IDisposable
    {
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// IMasterApi reference. The nameof value is the single name passed to both hooks and to
        /// Post.
        /// </summary>
        async Task<GetInstanceAbilityRedrawRecipeMastersResponse> IMasterApi.GetInstanceAbilityRedrawRecipeMasters(GetInstanceAbilityRedrawRecipeMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest(nameof(IMasterApi.GetInstanceAbilityRedrawRecipeMasters), arg);
            // Starts as null so that, if Post throws or the token cancels it, the finally block
            // passes null to OnResponse instead of leaving the variable unassigned.
            GetInstanceAbilityRedrawRecipeMastersResponse response = null;
            try
            {
                // Passes the operation name, the route, the request, false, the token and the
                // progress reporter. ConfigureAwait(false) lets the rest of the method resume
                // without the captured synchronization context.
                response = await _client.Post<GetInstanceAbilityRedrawRecipeMastersRequest, GetInstanceAbilityRedrawRecipeMastersResponse>(nameof(IMasterApi.GetInstanceAbilityRedrawRecipeMasters), "/Master/getInstanceAbilityRedrawRecipeMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Runs before any exception from Post reaches the caller, and the exception still
                // propagates after this call.
                OnResponse(nameof(IMasterApi.GetInstanceAbilityRedrawRecipeMasters), response);
            }
            
            // Returns the awaited value without changing it.
            return response;
        }

        async Task<GetEquipmentRecipeMastersResponse> IMasterApi.GetEquipmentRecipeMasters(GetEquipmentRecipeMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest(nameof(IMasterApi.GetEquipmentRecipeMasters), arg);
            GetEquipmentRecipeMastersResponse response = null;
            try
            {
                // Same flow as the method above. Only the request and response types, the
                // operation name and the route differ.
                response = await _client.Post<GetEquipmentRecipeMastersRequest, GetEquipmentRecipeMastersResponse>(nameof(IMasterApi.GetEquipmentRecipeMasters), "/Master/getEquipmentRecipeMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse(nameof(IMasterApi.GetEquipmentRecipeMasters), response);
            }
            
            return response;
        }

        async Task<GetEquipmentSeriesMastersResponse> IMasterApi.GetEquipmentSeriesMasters(GetEquipmentSeriesMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest(nameof(IMasterApi.GetEquipmentSeriesMasters), arg);
            GetEquipmentSeriesMastersResponse response = null;
            try
            {
                // Same pattern, posting to the equipment series route.
                response = await _client.Post<GetEquipmentSeriesMastersRequest, GetEquipmentSeriesMastersResponse>(nameof(IMasterApi.GetEquipmentSeriesMasters), "/Master/getEquipmentSeriesMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse(nameof(IMasterApi.GetEquipmentSeriesMasters), response);
            }
            
            return response;
        }

        async Task<GetTreasureBoxMastersResponse> IMasterApi.GetTreasureBoxMasters(GetTreasureBoxMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest(nameof(IMasterApi.GetTreasureBoxMasters), arg);
            GetTreasureBoxMastersResponse response = null;
            try
            {
                // Same pattern, posting to the treasure box route.
                response = await _client.Post<GetTreasureBoxMastersRequest, GetTreasureBoxMastersResponse>(nameof(IMasterApi.GetTreasureBoxMasters), "/Master/getTreasureBoxMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse(nameof(IMasterApi.GetTreasureBoxMasters), response);
            }
            
            return response;
        }

        async Task<GetAllianceGiftMastersResponse> IMasterApi.GetAllianceGiftMasters(GetAllianceGiftMastersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest(nameof(IMasterApi.GetAllianceGiftMasters), arg);
            GetAllianceGiftMastersResponse response = null;
            try
            {
                // Same pattern, posting to the alliance gift route.
                response = await _client.Post<GetAllianceGiftMastersRequest, GetAllianceGiftMastersResponse>(nameof(IMasterApi.GetAllianceGiftMasters), "/Master/getAllianceGiftMasters", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // As in the other methods, OnResponse receives null here when the post fails or is
                // cancelled.
                OnResponse(nameof(IMasterApi.GetAllianceGiftMasters), response);
            }
            
            return response;
        }
    }
}
