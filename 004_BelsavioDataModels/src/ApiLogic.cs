using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        ///<summary>
        /// アライアンス詳細情報取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceDetailResponse> GetAllianceDetailAsync(GetAllianceDetailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // The await hands back whatever CallAsync produces, and it also passes on any
            // exception or cancellation raised through ct to the caller unchanged. This method
            // does no validation of arg itself.
            return await _client.CallAsync<GetAllianceDetailRequest, GetAllianceDetailResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス実績情報取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync(CancellationToken ct, IProgress<float> progress)
        {
            // Endpoints without a request body still go through the generic CallAsync with a fresh
            // Null instance, so the dummy path receives a Null argument for the (Null) cast in the
            // matching registration.
            var arg = new Null();
            return await _client.CallAsync<Null, GetAllianceAchievementsForAlliancePageResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス実績情報取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(GetAllianceAchievementsForAllianceProfilePageRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<GetAllianceAchievementsForAllianceProfilePageRequest, GetAllianceAchievementsForAllianceProfilePageResponse>(arg, ct, progress);
        }
        ///<summary>
        /// 加入申請者情報取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetApplicantsResponse> GetApplicantsAsync(CancellationToken ct, IProgress<float> progress)
        {
            // A new Null is created on each call, so no argument object is shared between
            // concurrent requests.
            var arg = new Null();
            return await _client.CallAsync<Null, GetApplicantsResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンスからの贈り物一覧取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceGiftsResponse> GetAllianceGiftsAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetAllianceGiftsResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンスからの贈り物開封API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(OpenAllianceGiftsRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<OpenAllianceGiftsRequest, OpenAllianceGiftsResponse>(arg, ct, progress);
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.OpenAllAllianceGiftsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterOpenAllAllianceGiftsMock(Func<Null, Task<OpenAllAllianceGiftsResponse>> f)
        {
            var client = this._client as DummyApiClient;
            if (client == null) return;
            // This is the bulk-open counterpart. It takes no request, so the mock receives the
            // Null argument only.
            client.AddDummyLogic("OpenAllAllianceGifts", arg => f((Null)arg));
        }
        ///<summary>
        /// アライアンスからの贈り物一括開封API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct, IProgress<float> progress)
        {
            // Bulk opening sends no parameters, so the selection is decided entirely outside this
            // client.
            var arg = new Null();
            return await _client.CallAsync<Null, OpenAllAllianceGiftsResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス永続表彰称号一覧取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(GetAllianceMemorialTitlesRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<GetAllianceMemorialTitlesRequest, GetAllianceMemorialTitlesResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス設定/管理系API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<AdministerAllianceResponse> AdministerAllianceAsync(AdministerAllianceRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // The response type is shared by every administration action routed through this call.
            return await _client.CallAsync<AdministerAllianceRequest, AdministerAllianceResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンスアイコンの情報取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAvailableAllianceIconsResponse> GetAvailableAllianceIconsAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetAvailableAllianceIconsResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス出撃中拠点情報取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(GetReinforcementInfoRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<GetReinforcementInfoRequest, GetReinforcementInfoResponse>(arg, ct, progress);
        }
        ///<summary>
        /// 水晶コア出撃中拠点情報取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetCrystalCastleReinforcementInfoResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンスメンバー一覧取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceMembersResponse> GetAllianceMembersAsync(GetAllianceMembersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<GetAllianceMembersRequest, GetAllianceMembersResponse>(arg, ct, progress);
        }
        ///<summary>
        /// 許可待ち一覧取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetWishesResponse> GetWishesAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetWishesResponse>(arg, ct, progress);
        }
        ///<summary>
        /// 許可決定API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> DecideWishAsync(DecideWishRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // The server's reply to a decision has no payload. Callers can only observe success or
            // an exception.
            return await _client.CallAsync<DecideWishRequest, Null>(arg, ct, progress);
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GiveEffectiveTitleAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGiveEffectiveTitleMock(Func<GiveEffectiveTitleRequest, Task<Null>> f)
        {
            var client = this._client as DummyApiClient;
            if (client == null) return;
            // Like DecideWish, a mock for this endpoint must return a Task of Null.
            client.AddDummyLogic("GiveEffectiveTitle", arg => f((GiveEffectiveTitleRequest)arg));
        }
        ///<summary>
        /// 有効期限付き称号付与API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> GiveEffectiveTitleAsync(GiveEffectiveTitleRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // Granting a time-limited title returns no data. Any updated holder list has to be
            // fetched with GetEffectiveTitleHoldersAsync.
            return await _client.CallAsync<GiveEffectiveTitleRequest, Null>(arg, ct, progress);
        }
        ///<summary>
        /// 有効期限付き称号所持ユーザー取得API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(GetEffectiveTitleHoldersRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            return await _client.CallAsync<GetEffectiveTitleHoldersRequest, GetEffectiveTitleHoldersResponse>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス連絡板アイテム追加API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> AddAllianceBoardItemAsync(AddAllianceBoardItemRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // No item data comes back from adding an item, so refreshing the board takes a
            // separate GetAllianceBoardItemsAsync call.
            return await _client.CallAsync<AddAllianceBoardItemRequest, Null>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス連絡板アイテム更新API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> UpdateAllianceBoardItemAsync(UpdateAllianceBoardItemRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // The update returns no payload, the same as the add.
            return await _client.CallAsync<UpdateAllianceBoardItemRequest, Null>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス連絡板アイテム削除API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> RemoveAllianceBoardItemAsync(RemoveAllianceBoardItemRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // The removal returns no payload either. Success is signalled only by the task
            // completing without an exception.
            return await _client.CallAsync<RemoveAllianceBoardItemRequest, Null>(arg, ct, progress);
        }
        ///<summary>
        /// アライアンス連絡板アイテム一覧取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceBoardItemsResponse> GetAllianceBoardItemsAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetAllianceBoardItemsResponse>(arg, ct, progress);
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.NotifyAllianceBoardItemAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterNotifyAllianceBoardItemMock(Func<NotifyAllianceBoardItemRequest, Task<Null>> f)
        {
            var client = this._client as DummyApiClient;
            if (client == null) return;
            // The notify mock must return a Task of Null, like the other board write endpoints.
            client.AddDummyLogic("NotifyAllianceBoardItem", arg => f((NotifyAllianceBoardItemRequest)arg));
        }
        ///<summary>
        /// アライアンス連絡板通知API
        ///</summary>
        ///<param name="arg"></param>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<Null> NotifyAllianceBoardItemAsync(NotifyAllianceBoardItemRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            // This call sends a notification for a board item and returns no payload.
            return await _client.CallAsync<NotifyAllianceBoardItemRequest, Null>(arg, ct, progress);
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceMissionsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceMissionsMock(Func<Null, Task<GetAllianceMissionsResponse>> f)
        {
            var client = this._client as DummyApiClient;
            if (client == null) return;
            // The mission list mock takes Null because the endpoint sends no request body.
            client.AddDummyLogic("GetAllianceMissions", arg => f((Null)arg));
        }
        ///<summary>
        /// アライアンスミッション一覧取得API
        ///</summary>
        ///<param name="ct">Cancellation Object for This Request - cancel this if http callback arrived</param>
        ///<param name="progress">receives between 0.0f ~ 1.0f by 0.25f interval</param>
        public async Task<GetAllianceMissionsResponse> GetAllianceMissionsAsync(CancellationToken ct, IProgress<float> progress)
        {
            var arg = new Null();
            return await _client.CallAsync<Null, GetAllianceMissionsResponse>(arg, ct, progress);
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceMissionHistoriesAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceMissionHistoriesMock(Func<Null, Task<GetAllianceMissionHistoriesResponse>> f)
        {
            var client = this._client as DummyApiClient;
            if (client == null) return;
            // This mock is keyed "GetAllianceMissionHistories", so it only affects calls that go
            // through the dummy client under that name.
            client.AddDummyLogic("GetAllianceMissionHistories", arg => f((Null)arg));
        }
       
    }
}
