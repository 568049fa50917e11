/*
 * Lets callers of the report, research, serial-code, shop, social-account, soldier and startup API
 * interfaces pass request fields as separate optional arguments instead of building request
 * objects themselves. Each extension method passes its arguments, in order, to the constructor of
 * the matching request type. It then hands that request and the cancellation token to the
 * interface method of the same name and returns that task as is. Nothing is awaited or stored
 * here, so results, faults and cancellation all come from the interface implementation. Every
 * field parameter has a default, so omitted arguments reach the request as null, zero, false or
 * the type's default value.
 */
namespace Belsavio.DataModels {
	/// <summary>
	/// Each wrapper builds one request per call and forwards it without checking its arguments, so
	/// null arrays or default ids go straight through to IReportApi.
	/// </summary>
	public static class IReportApiExtensions {
		/// <summary>
		/// type and protection are nullable, so leaving them out puts null into
		/// GetReportOutlinesRequest rather than a ReportboxType value or false.
		/// </summary>
		public static System.Threading.Tasks.Task<GetReportOutlinesResponse> GetReportOutlinesAsync(this IReportApi api, ReportboxType? type = default(ReportboxType?), bool? protection = default(bool?), System.Threading.CancellationToken ct = default) {
			return api.GetReportOutlinesAsync(new GetReportOutlinesRequest(type, protection), ct);
		}
		
		/// <summary>
		/// ids defaults to null, not an empty array, so GetReportsAsync() with no ids builds a
		/// GetReportsRequest holding null.
		/// </summary>
		public static System.Threading.Tasks.Task<GetReportsResponse> GetReportsAsync(this IReportApi api, ReportId[] ids = default(ReportId[]), System.Threading.CancellationToken ct = default) {
			return api.GetReportsAsync(new GetReportsRequest(ids), ct);
		}
		
		public static System.Threading.Tasks.Task<GetSharedReportResponse> GetSharedReportAsync(this IReportApi api, ChatId chatId = default(ChatId), System.Threading.CancellationToken ct = default) {
			return api.GetSharedReportAsync(new GetSharedReportRequest(chatId), ct);
		}
		
		public static System.Threading.Tasks.Task<ReadReportsResponse> ReadReportsAsync(this IReportApi api, ReportId[] ids = default(ReportId[]), System.Threading.CancellationToken ct = default) {
			return api.ReadReportsAsync(new ReadReportsRequest(ids), ct);
		}
		
		/// <summary>
		/// isProtect defaults to false, so ProtectReportsAsync(ids) without the flag sends false;
		/// callers wanting true must pass it.
		/// </summary>
		public static System.Threading.Tasks.Task<System.Null> ProtectReportsAsync(this IReportApi api, ReportId[] ids = default(ReportId[]), bool isProtect = false, System.Threading.CancellationToken ct = default) {
			return api.ProtectReportsAsync(new ProtectReportsRequest(ids, isProtect), ct);
		}
		
		public static System.Threading.Tasks.Task<System.Null> DeleteReportsAsync(this IReportApi api, ReportId[] ids = default(ReportId[]), System.Threading.CancellationToken ct = default) {
			return api.DeleteReportsAsync(new DeleteReportsRequest(ids), ct);
		}
		
		/// <summary>
		/// ids here is int[] rather than ReportId[]. title and body are both strings passed by
		/// position, so if SendMailRequest's constructor order changes, this call still compiles
		/// but swaps them.
		/// </summary>
		public static System.Threading.Tasks.Task<System.Null> SendMailAsync(this IReportApi api, int[] ids = default(int[]), string title = default(string), string body = default(string), ReportId replyReportId = default(ReportId), System.Threading.CancellationToken ct = default) {
			return api.SendMailAsync(new SendMailRequest(ids, title, body, replyReportId), ct);
		}
		
		/// <summary>
		/// GetBattleReportDetailAsync and GetBattleReportStandbySoldierDetailAsync take the same
		/// (id, chatId) pair and differ only in the request type and interface method they reach.
		/// </summary>
		public static System.Threading.Tasks.Task<GetBattleReportDetailResponse> GetBattleReportDetailAsync(this IReportApi api, ReportId id = default(ReportId), ChatId chatId = default(ChatId), System.Threading.CancellationToken ct = default) {
			return api.GetBattleReportDetailAsync(new GetBattleReportDetailRequest(id, chatId), ct);
		}
		
		public static System.Threading.Tasks.Task<GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(this IReportApi api, ReportId id = default(ReportId), ChatId chatId = default(ChatId), System.Threading.CancellationToken ct = default) {
			return api.GetBattleReportStandbySoldierDetailAsync(new GetBattleReportStandbySoldierDetailRequest(id, chatId), ct);
		}
		
		/// <summary>
		/// languageCode is passed as given; a call without it sends null to TranslateMailRequest.
		/// </summary>
		public static System.Threading.Tasks.Task<TranslateMailResponse> TranslateMailAsync(this IReportApi api, ReportId id = default(ReportId), string languageCode = default(string), System.Threading.CancellationToken ct = default) {
			return api.TranslateMailAsync(new TranslateMailRequest(id, languageCode), ct);
		}
	}

	/// <summary>
	/// instantly defaults to false, so a plain UpgradeResearchAsync(treeId, nodeId) sends false.
	/// </summary>
	public static class IResearchApiExtensions {
		public static System.Threading.Tasks.Task<UpgradeResearchResponse> UpgradeResearchAsync(this IResearchApi api, int treeId = default(int), int nodeId = default(int), bool instantly = false, System.Threading.CancellationToken ct = default) {
			return api.UpgradeResearchAsync(new UpgradeResearchRequest(treeId, nodeId, instantly), ct);
		}
	}

	public static class ISerialCodeApiExtensions {
		/// <summary>
		/// Both serial-code wrappers take a plain int campaign id; with no argument it is 0.
		/// </summary>
		public static System.Threading.Tasks.Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(this ISerialCodeApi api, int id = default(int), System.Threading.CancellationToken ct = default) {
			return api.GetSerialCodeCampaignDetailAsync(new GetSerialCodeCampaignDetailRequest(id), ct);
		}
		
		public static System.Threading.Tasks.Task<SendSerialCodeResponse> SendSerialCodeAsync(this ISerialCodeApi api, int campaignId = default(int), string serialCode = default(string), System.Threading.CancellationToken ct = default) {
			return api.SendSerialCodeAsync(new SendSerialCodeRequest(campaignId, serialCode), ct);
		}
	}

	public static class IShopApiExtensions {
		/// <summary>
		/// itemMasterType falls back to ItemMasterType.Consumable, named explicitly rather than
		/// default(ItemMasterType), while quantity falls back to 0, which is forwarded as is.
		/// </summary>
		public static System.Threading.Tasks.Task<BuyShopItemResponse> BuyShopItemAsync(this IShopApi api, int itemMasterId = default(int), ItemMasterType itemMasterType = ItemMasterType.Consumable, ParameterCode parameterCode = default(ParameterCode), int quantity = default(int), System.Threading.CancellationToken ct = default) {
			return api.BuyShopItemAsync(new BuyShopItemRequest(itemMasterId, itemMasterType, parameterCode, quantity), ct);
		}
	}

	/// <summary>
	/// The first three wrappers each take a single value; the login wrapper takes eight request
	/// fields.
	/// </summary>
	public static class ISocialAccountApiExtensions {
		public static System.Threading.Tasks.Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(this ISocialAccountApi api, SocialType type = default(SocialType), System.Threading.CancellationToken ct = default) {
			return api.GetSocialAccountExistsAsync(new GetSocialAccountExistsRequest(type), ct);
		}
		
		/// <summary>
		/// GetSocialAccountOtherAssociationAsync and RegisterSocialAccountAsync take the same
		/// SocialAccount value; omitting it passes default(SocialAccount) to the request.
		/// </summary>
		public static System.Threading.Tasks.Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(this ISocialAccountApi api, SocialAccount account = default(SocialAccount), System.Threading.CancellationToken ct = default) {
			return api.GetSocialAccountOtherAssociationAsync(new GetSocialAccountOtherAssociationRequest(account), ct);
		}
		
		public static System.Threading.Tasks.Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(this ISocialAccountApi api, SocialAccount account = default(SocialAccount), System.Threading.CancellationToken ct = default) {
			return api.RegisterSocialAccountAsync(new RegisterSocialAccountRequest(account), ct);
		}
		
		/// <summary>
		/// The eight fields go to LoginSocialAccountRequest by position; osVersion, deviceToken,
		/// trackingId and languageCode are adjacent strings, so a reorder in the request
		/// constructor would compile and silently mix them up.
		/// </summary>
		public static System.Threading.Tasks.Task<LoginSocialAccountResponse> LoginSocialAccountAsync(this ISocialAccountApi api, SocialAccount account = default(SocialAccount), string deviceName = default(string), ClientPlatformType clientPlatform = default(ClientPlatformType), string osVersion = default(string), string deviceToken = default(string), string trackingId = default(string), string languageCode = default(string), MasterVersion masterVersion = default(MasterVersion), System.Threading.CancellationToken ct = default) {
			return api.LoginSocialAccountAsync(new LoginSocialAccountRequest(account, deviceName, clientPlatform, osVersion, deviceToken, trackingId, languageCode, masterVersion), ct);
		}
	}

	public static class ISoldierApiExtensions {
		/// <summary>
		/// instantly defaults to false and soldier to default(Soldier).
		/// </summary>
		public static System.Threading.Tasks.Task<CreateSoldierResponse> CreateSoldierAsync(this ISoldierApi api, Soldier soldier = default(Soldier), bool instantly = false, System.Threading.CancellationToken ct = default) {
			return api.CreateSoldierAsync(new CreateSoldierRequest(soldier, instantly), ct);
		}
		
		public static System.Threading.Tasks.Task<DeleteSoldierResponse> DeleteSoldierAsync(this ISoldierApi api, Soldier soldier = default(Soldier), System.Threading.CancellationToken ct = default) {
			return api.DeleteSoldierAsync(new DeleteSoldierRequest(soldier), ct);
		}
		
		/// <summary>
		/// instantly and isLightMode are adjacent bools, both defaulting to false; their order must
		/// match HealSoldierRequest's constructor because a swap would still compile.
		/// </summary>
		public static System.Threading.Tasks.Task<HealSoldierResponse> HealSoldierAsync(this ISoldierApi api, Soldier[] soldiers = default(Soldier[]), bool instantly = false, bool isLightMode = false, System.Threading.CancellationToken ct = default) {
			return api.HealSoldierAsync(new HealSoldierRequest(soldiers, instantly, isLightMode), ct);
		}
		
		/// <summary>
		/// GoBackReinforcementAsync and GoBackCrystalCastleReinforcementAsync each wrap a single
		/// int id into their own request type.
		/// </summary>
		public static System.Threading.Tasks.Task<GoBackReinforcementResponse> GoBackReinforcementAsync(this ISoldierApi api, int id = default(int), System.Threading.CancellationToken ct = default) {
			return api.GoBackReinforcementAsync(new GoBackReinforcementRequest(id), ct);
		}
		
		public static System.Threading.Tasks.Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(this ISoldierApi api, int id = default(int), System.Threading.CancellationToken ct = default) {
			return api.GoBackCrystalCastleReinforcementAsync(new GoBackCrystalCastleReinforcementRequest(id), ct);
		}
	}

	public static class IStartupApiExtensions {
		/// <summary>
		/// clientPlatform is nullable here, unlike in LoginAsync and RegisterUserAsync, so an
		/// omitted platform reaches GetServerUrlRequest as null rather than
		/// default(ClientPlatformType).
		/// </summary>
		public static System.Threading.Tasks.Task<GetServerUrlResponse> GetServerUrlAsync(this IStartupApi api, string clientVersion = default(string), ClientPlatformType? clientPlatform = default(ClientPlatformType?), string loginToken = default(string), PortableAccount account = default(PortableAccount), SocialAccount socialAccount = default(SocialAccount), string languageCode = default(string), System.Threading.CancellationToken ct = default) {
			return api.GetServerUrlAsync(new GetServerUrlRequest(clientVersion, clientPlatform, loginToken, account, socialAccount, languageCode), ct);
		}
		
		public static System.Threading.Tasks.Task<GetGameSettingResponse> GetGameSettingAsync(this IStartupApi api, string resourceVersion = default(string), string resourceTarget = default(string), string languageCode = default(string), System.Threading.CancellationToken ct = default) {
			return api.GetGameSettingAsync(new GetGameSettingRequest(resourceVersion, resourceTarget, languageCode), ct);
		}
		
		/// <summary>
		/// Ten fields go to LoginRequest by position; torvatraViewerId is nullable and defaults to
		/// null, while clientPlatform and masterVersion default to their type's default value.
		/// </summary>
		public static System.Threading.Tasks.Task<LoginResponse> LoginAsync(this IStartupApi api, string deviceName = default(string), ClientPlatformType clientPlatform = default(ClientPlatformType), string osVersion = default(string), string loginToken = default(string), int? torvatraViewerId = default(int?), string torvatraOnetimeToken = default(string), string deviceToken = default(string), string trackingId = default(string), string languageCode = default(string), MasterVersion masterVersion = default(MasterVersion), System.Threading.CancellationToken ct = default) {
			return api.LoginAsync(new LoginRequest(deviceName, clientPlatform, osVersion, loginToken, torvatraViewerId, torvatraOnetimeToken, deviceToken, trackingId, languageCode, masterVersion), ct);
		}
		
		public static System.Threading.Tasks.Task<GetUserPolicyResponse> GetUserPolicyAsync(this IStartupApi api, string languageCode = default(string), System.Threading.CancellationToken ct = default) {
			return api.GetUserPolicyAsync(new GetUserPolicyRequest(languageCode), ct);
		}
		
		/// <summary>
		/// clientPlatform is non-nullable here, so leaving it out sends
		/// default(ClientPlatformType).
		/// </summary>
		public static System.Threading.Tasks.Task<RegisterUserResponse> RegisterUserAsync(this IStartupApi api, string languageCode = default(string), ClientPlatformType clientPlatform = default(ClientPlatformType), string trackingId = default(string), string deviceManufacturer = default(string), System.Threading.CancellationToken ct = default) {
			return api.RegisterUserAsync(new RegisterUserRequest(languageCode, clientPlatform, trackingId, deviceManufacturer), ct);
		}
		
		public static System.Threading.Tasks.Task<InitializeHeroResponse> InitializeHeroAsync(this IStartupApi api, int heroTemplateId = default(int), System.Threading.CancellationToken ct = default) {
			return api.InitializeHeroAsync(new InitializeHeroRequest(heroTemplateId), ct);
		}
	}
}
