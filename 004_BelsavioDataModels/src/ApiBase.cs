/*
 * Sends bookmark, chat and city requests to the server, with one method per endpoint, and all five
 * methods follow the same steps. Each reports the request through OnRequest, waits on the shared
 * _lock, posts the request to a fixed path through _client, and then reports the result through
 * OnResponse. Because OnResponse runs in the finally block, it is reached on success, failure and
 * cancellation, and it receives null whenever no response was obtained.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        //----------------------------------------
        // Bookmark
        //----------------------------------------

        public async Task<UpdateBookmarkResponse> Action_Bookmark_UpdateBookmark(UpdateBookmarkRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            // OnRequest runs before the lock wait, so it fires even for a call that is later
            // cancelled while waiting.
            OnRequest("UpdateBookmark", arg);
            UpdateBookmarkResponse obj = null;
            // locked becomes true only after WaitAsync returns, so a wait cancelled through ct
            // leaves it false.
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                    // The first argument names the call and the second is the server path.
                    // ConfigureAwait(false) means the finally block, including Release and
                    // OnResponse, may run on a thread other than the caller's context.
                    obj = await _client.Post<UpdateBookmarkRequest, UpdateBookmarkResponse>("UpdateBookmark", "/Bookmark/updateBookmark", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The lock is released only when this call acquired it. Otherwise the
                // release is skipped.
                if (locked)
                    _lock.Release();
                // If Post or WaitAsync throws, obj is still null here, and the exception
                // propagates after OnResponse returns.
                OnResponse("UpdateBookmark", obj);
            }
            // Reached only when Post completed without throwing.
            return obj;
        }

        //----------------------------------------
        // Chat
        //----------------------------------------

        public async Task<SendChatMessageResponse> Action_Chat_SendChatMessage(SendChatMessageRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("SendChatMessage", arg);
            SendChatMessageResponse obj = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                    // The flow is the same as in UpdateBookmark; only the call name, the path and
                    // the request and response types differ.
                    obj = await _client.Post<SendChatMessageRequest, SendChatMessageResponse>("SendChatMessage", "/Chat/sendChatMessage", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked)
                    _lock.Release();
                OnResponse("SendChatMessage", obj);
            }
            return obj;
        }

        /// <summary>
        /// The lock is held for the whole round trip to the server, so a slow reply here delays
        /// every other call waiting on _lock.
        /// </summary>
        public async Task<GetChatEngineTicketResponse> Action_Chat_GetChatEngineTicket(GetChatEngineTicketRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("GetChatEngineTicket", arg);
            GetChatEngineTicketResponse obj = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                    obj = await _client.Post<GetChatEngineTicketRequest, GetChatEngineTicketResponse>("GetChatEngineTicket", "/Chat/getChatEngineTicket", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked)
                    _lock.Release();
                OnResponse("GetChatEngineTicket", obj);
            }
            return obj;
        }

        /// <summary>
        /// Translation requests go through the same _lock, so they wait behind any call already
        /// holding it.
        /// </summary>
        public async Task<TranslateChatMessageResponse> Action_Chat_TranslateChatMessage(TranslateChatMessageRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("TranslateChatMessage", arg);
            TranslateChatMessageResponse obj = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                    obj = await _client.Post<TranslateChatMessageRequest, TranslateChatMessageResponse>("TranslateChatMessage", "/Chat/translateChatMessage", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked)
                    _lock.Release();
                OnResponse("TranslateChatMessage", obj);
            }
            return obj;
        }

        //----------------------------------------
        // City
        //----------------------------------------

        public async Task<CreateBuildingResponse> Action_City_CreateBuilding(CreateBuildingRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            // If ct is cancelled before the lock is obtained, the call ends without contacting the
            // server, and OnResponse still receives null.
            OnRequest("CreateBuilding", arg);
            CreateBuildingResponse obj = null;
            bool locked = false;
            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                    obj = await _client.Post<CreateBuildingRequest, CreateBuildingResponse>("CreateBuilding", "/City/createBuilding", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Release runs before OnResponse, so waiting calls are freed even if OnResponse
                // throws.
                if (locked)
                    _lock.Release();
                OnResponse("CreateBuilding", obj);
            }
            return obj;
        }
    }
}
