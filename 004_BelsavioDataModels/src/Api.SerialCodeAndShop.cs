/*
 * Routes each call in this partial Api class through one shared pattern: report the request, wait
 * on the shared _lock, post the argument through _client to a fixed path, then release the lock
 * and report the response. Because every call awaits the same _lock before posting, one Api
 * instance sends these requests one after another rather than in parallel. OnRequest and
 * OnResponse bracket every call and receive the method name as it is passed to Post. The fourth
 * Post argument is true only for GetSocialAccountExists and false for the other methods shown.
 */
#pragma warning disable 1591
#pragma warning disable 0105

using System;
using System.Collections.Generic;
using System.Threading;

namespace Belsavio.DataModels {
	using System.Threading.Tasks;
	using BindingType = System.Collections.Generic.Dictionary<string, string>;

	public partial class Api : 
		IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
	{
		#region LoginApi
		#endregion
		#region PortableAccountApi
		#endregion
		#region SocialAccountApi
		/// <summary>
		/// Signature shared by every method below: a typed request, an optional cancellation token
		/// that is passed to both the lock wait and the post, and an optional progress sink passed
		/// to Post.
		/// </summary>
		public async Task<GetSocialAccountExistsResponse> GetSocialAccountExists(GetSocialAccountExistsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
			// OnRequest runs before the lock wait, so it fires even when the wait is later
			// cancelled or throws.
			OnRequest("GetSocialAccountExists", arg);
			GetSocialAccountExistsResponse resp = null;
			bool acquired = false;
			try {
				// If this wait throws, acquired stays false, the finally skips Release, and the
				// exception reaches the caller.
				await _lock.WaitAsync(ct);
				acquired = true;
				// ConfigureAwait(false) applies only to this await, so the finally block and
				// OnResponse may run off the caller's synchronization context. The earlier
				// WaitAsync await does not use it.
				resp = await _client.Post<GetSocialAccountExistsRequest, GetSocialAccountExistsResponse>("GetSocialAccountExists", "/SocialAccountApi/getSocialAccountExists", arg, true, ct, progress).ConfigureAwait(false);
				return resp;
			}
			finally {
				// The release is guarded by whether this call took the slot and by CurrentCount.
				// With a single-slot lock this keeps a second release from raising the count above
				// one. The finally also runs when WaitAsync was cancelled before this call got the slot.
				if (acquired && _lock.CurrentCount == 0) _lock.Release();
				// If the wait or the post threw, resp is still null here. OnResponse then receives
				// null, and the exception propagates after this call.
				OnResponse("GetSocialAccountExists", resp);
			}
		}
		
		#endregion
		#region AdminToolsApi
		#endregion
		#region StartupApi
		#endregion
		#region ColosseumApi
		#endregion
		#region AllianceApi
		#endregion
		#region AnnouncementApi
		#endregion
		#region ApiVip
		#endregion
		#region BlacklistApi
		#endregion
		#region BookmarkApi
		#endregion
		#region ChatApi
		#endregion
		#region CityApi
		#endregion
		#region CollaborationApi
		#endregion
		#region TorvatraPaymentApi
		#endregion
		#region FieldApi
		#endregion
		#region HeroApi
		#endregion
		#region InvitationApi
		#endregion
		#region ItemApi
		#endregion
		#region JobApi
		#endregion
		#region LoginBonusApi
		#endregion
		#region MasterApi
		#endregion
		#region OptionApi
		#endregion
		#region PaymentApi
		#endregion
		#region PointShopApi
		#endregion
		#region ProfileApi
		#endregion
		#region QuestApi
		#endregion
		#region RankingApi
		#endregion
		#region RankingEventApi
		#endregion
		#region ReportApi
		#endregion
		#region ResearchApi
		/// <summary>
		/// Same sequence as GetSocialAccountExists, with the path under /Research and false as the
		/// fourth Post argument.
		/// </summary>
		public async Task<UpgradeResearchResponse> UpgradeResearch(UpgradeResearchRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
			OnRequest("UpgradeResearch", arg);
			UpgradeResearchResponse resp = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct);
				acquired = true;
				resp = await _client.Post<UpgradeResearchRequest, UpgradeResearchResponse>("UpgradeResearch", "/Research/upgradeResearch", arg, false, ct, progress).ConfigureAwait(false);
				return resp;
			}
			finally {
				// The lock is released before OnResponse runs, so a waiting call can begin its
				// post before this call's OnResponse finishes.
				if (acquired && _lock.CurrentCount == 0) _lock.Release();
				OnResponse("UpgradeResearch", resp);
			}
		}
		
		#endregion
		#region SerialCodeApi
		/// <summary>
		/// Serial-code methods follow the same sequence, with paths under /SerialCode and false as
		/// the fourth Post argument.
		/// </summary>
		public async Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetail(GetSerialCodeCampaignDetailRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
			OnRequest("GetSerialCodeCampaignDetail", arg);
			GetSerialCodeCampaignDetailResponse resp = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct);
				acquired = true;
				resp = await _client.Post<GetSerialCodeCampaignDetailRequest, GetSerialCodeCampaignDetailResponse>("GetSerialCodeCampaignDetail", "/SerialCode/getSerialCodeCampaignDetail", arg, false, ct, progress).ConfigureAwait(false);
				return resp;
			}
			finally {
				if (acquired && _lock.CurrentCount == 0) _lock.Release();
				OnResponse("GetSerialCodeCampaignDetail", resp);
			}
		}

		/// <summary>
		/// Shares _lock with GetSerialCodeCampaignDetail, so it waits until any earlier call on
		/// this instance has released the lock.
		/// </summary>
		public async Task<SendSerialCodeResponse> SendSerialCode(SendSerialCodeRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
			OnRequest("SendSerialCode", arg);
			SendSerialCodeResponse resp = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct);
				acquired = true;
				resp = await _client.Post<SendSerialCodeRequest, SendSerialCodeResponse>("SendSerialCode", "/SerialCode/sendSerialCode", arg, false, ct, progress).ConfigureAwait(false);
				return resp;
			}
			finally {
				if (acquired && _lock.CurrentCount == 0) _lock.Release();
				OnResponse("SendSerialCode", resp);
			}
		}
		
		#endregion
		#region ShopApi
		/// <summary>
		/// Follows the same sequence with the /Shop/buyShopItem path. A cancelled token can stop
		/// the wait here, but whether a post already under way can be stopped depends on
		/// _client.Post.
		/// </summary>
		public async Task<BuyShopItemResponse> BuyShopItem(BuyShopItemRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
			OnRequest("BuyShopItem", arg);
			BuyShopItemResponse resp = null;
			bool acquired = false;
			try {
				await _lock.WaitAsync(ct);
				acquired = true;
				resp = await _client.Post<BuyShopItemRequest, BuyShopItemResponse>("BuyShopItem", "/Shop/buyShopItem", arg, false, ct, progress).ConfigureAwait(false);
				return resp;
			}
			finally {
				if (acquired && _lock.CurrentCount == 0) _lock.Release();
				// As in the other methods, OnResponse runs after the lock has been released.
				OnResponse("BuyShopItem", resp);
			}
		}
		
		#endregion
		#region SoldierApi
		#endregion
		#region UpdateApi
		#endregion
		#region WarEventApi
		#endregion
		#region WorldApi
		#endregion
	}
}
#pragma warning restore
