/*
 * Stands in for the game server on the client: each Initialize method hands its handlers to Api,
 * and each handler reads or changes in-memory state before returning a response wrapped by
 * WithDelay. Handlers that change the player first take a buffer from GetSyncDifferenceBuffer,
 * edit the user held in its repository, record the edit with Update, and then place Confirm's
 * result in the response. The alliance handlers share state with the alliance, chat, polling and
 * quest managers. Reinforcement, boss-help and job data are built from one shared random
 * generator. The fields the handlers dereference (_field, _otherUsers, the managers, the
 * help-request cache) must be set before those handlers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Field;
using Belsavio.Mock.Event;
using Belsavio.Mock.Report;
using Belsavio.Mock.Item;
using Belsavio.Mock.Blacklist;
using WelneLio;
using UnityEngine;

namespace Belsavio.Mock
{
	/// <summary>
	/// モック用サーバAPIFactory
	/// </summary>
	public partial class ApiFactory : IApiFactory
	{

		/// <summary>
		/// Flipped on each GetPortableAccount call, so successive responses report false, true,
		/// false and so on.
		/// </summary>
		bool _portableAccountCanChanged = false;

		/// <summary>
		/// Fixed id that CreateAlliance passes to the alliance manager for the player's own
		/// alliance.
		/// </summary>
		const int MyAllianceId = 1919;

		/// <summary>
		/// Filled by GetAllianceHelpRequests; ReceiveAllianceHelp reads its length, so it stays
		/// null until GetAllianceHelpRequests has run at least once.
		/// </summary>
		AllianceHelpRequest[] _helpRequests;

		/// <summary>
		/// Running total of helps given, never allowed above the master's MaxSupportCount; both
		/// help responses report it.
		/// </summary>
		int _supportedCount = 0;

		/// <summary>
		/// Post-incremented by each CreateJob branch, so every job from this instance gets a
		/// distinct id.
		/// </summary>
		private int _jobId;

		int? _selectedWishIds;

		List<AllianceBoardItem> _allianceBoardItems = new List<AllianceBoardItem>();

		int _giftNum;

		UserMock UserMock;
		MemorialTitleMock MemorialTitleMock;

        JobManager JobManager;

		ResourceManager ResourceManager;

		QuestManager QuestManager;

		ChatManager ChatManager;

		PollingManager PollingManager;

		AllianceManager _allianceManager;

		AllianceGiftManager _allianceGiftManager;

		ReportManager _reportManager;

		EventManager _eventManager;

		SystemGiftManager _systemGiftManager;

		PaymentManager _paymentManager;

		BlacklistManager _blacklistManager;

		AccountManager _accountManager;

		/// <summary>
		/// A single generator is shared by every handler, so repeated calls produce different data.
		/// </summary>
		System.Random _random = new System.Random();

		static SerialCodeCampaignDetail[] _campaignDetails;

		int getAnnouncementOutlinesCount = 0;

		static RotationBanner[] RotationBanners = new RotationBanner[0];

		SocialOption _socialOption = null;

		// No sleep span (it starts and ends at midnight) and no stronghold level that holds a push notification back, until
		// the user sets them.
		SleepModeOption _sleepModeOption = new SleepModeOption(new TimeOfDay(), new TimeOfDay(), new TimeOfDay());

		ThresholdToSendPushNotificationOption _thresholdToSendPushNotificationOption = new ThresholdToSendPushNotificationOption();

		// A setting for each category, as the client lists them and the mock updates them by type.
		PushNotificationSetting[] _pushNotificationSettings = ((PushNotificationCategoryType[])Enum.GetValues(typeof(PushNotificationCategoryType)))
			.Select(x => new PushNotificationSetting(x, PushNotificationEnabledMode.AnyTime)).ToArray();

		static Icon[] _icons;

		ApiFactory.RankingOutlineMock[] _outlines;

		static int _equipmentId = 100000;

		static int _newEquipmentId = 100100;

		static int _moveBuildingCount = 0;

		FieldMock _field;

		int completionCount = 0;

		static int _getGameSettingCount = 0;

		private MasterRepository _masters;

		bool _isNewComer = false;

		Valiant _valiant;

		int _loginCount = 0;

		int sneakerId;

		private User _myUser;

		private User[] _otherUsers;

		private int _pollingCount = 0;

		/// <summary>
		/// 特定の関数から強制的に通知を出したいとき
		/// </summary>
		bool _forceNotification = false;

		SyncDifferenceBuffer _syncDifferenceBuffer;

		static Dictionary<int, int> _uniquePlaceTable;

		static List<int> InsideMasterIds;

		static List<int> OutsideMasterIds;

		int _storyIndex;

		ValiantFriendshipPointStoryOutline[] _storyOutlines;

		const int 画像_女神 = 1;
		const int 画像_ナビ子 = 2;
		const int 画像_ナビ子2 = 3;
		const int 画像_男剣士1 = 10001;
		const int 画像_男剣士2 = 10004;
		const int 画像_女剣士1 = 10002;
		const int 画像_女剣士2 = 10003;

		const int masterId = 9;

		const float AppearanceSec = 0.5f;

		static readonly DramaTriggerCondition[] Exec;

		Drama _storyDrama;

        /// <summary>
        /// Until this runs, Api holds no mock for the four account calls.
        /// </summary>
        void InitializeAccountMock()
        {
            Api.RegisterGetPortableAccountMock(GetPortableAccount);
            Api.RegisterRegisterPortableAccountMock(RegisterPortableAccount);
            Api.RegisterChangePortableAccountIdMock(ChangePortableAccountId);
            Api.RegisterChangePortableAccountPasswordMock(ChangePortableAccountPassword);
        }

        /// <summary>
        /// Changes only the stored account id; no sync buffer is touched, so the response carries
        /// no repository difference.
        /// </summary>
        Task<ChangePortableAccountIdResponse> ChangePortableAccountId(ChangePortableAccountIdRequest arg)
        {
            _accountManager.PortableAccount.AccountId = arg.Id;
            return WithDelay(new ChangePortableAccountIdResponse("dummy PortableAccount login token"));
        }

        Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPassword(ChangePortableAccountPasswordRequest arg)
        {
            _accountManager.PortableAccount.Password = arg.Password;
            return WithDelay(new ChangePortableAccountPasswordResponse("dummy PortableAccount login token"));

        }

        /// <summary>
        /// The response captures the flag before it is flipped, so the first call reports the
        /// initial false and the next one reports true.
        /// </summary>
        Task<GetPortableAccountResponse> GetPortableAccount(Null dummy)
        {
            var result = WithDelay(new GetPortableAccountResponse(_accountManager.PortableAccount.AccountId, _portableAccountCanChanged));
            _portableAccountCanChanged = !_portableAccountCanChanged;
            return result;
        }

        /// <summary>
        /// The account is stored first, then the buffer's confirmed difference goes back with a
        /// fixed token.
        /// </summary>
        Task<RegisterPortableAccountResponse> RegisterPortableAccount(RegisterPortableAccountRequest arg)
        {
            _accountManager.Register(arg.Account);
            var buffer = GetSyncDifferenceBuffer();
            return WithDelay(new RegisterPortableAccountResponse(buffer.Confirm(), "dummy PortableAccount login token"));
        }

		void InitializeAllianceMock () {
			Api.RegisterCreateAllianceMock (CreateAlliance);
			Api.RegisterLeaveAllianceMock (LeaveAlliance);
			Api.RegisterRequestJoinAllianceMock (RequestJoinAlliance);
			Api.RegisterCancelAllianceJoinRequestMock (CancelAllianceJoinRequest);
			Api.RegisterGetAllianceJoinRequestMock (GetAllianceJoinRequest);
			Api.RegisterGetAvailableAllianceIconsMock (GetAvailableAllianceIcons);
			Api.RegisterReceiveAllianceHelpMock (ReceiveAllianceHelp);
			Api.RegisterGetAllianceHelpRequestsMock (GetAllianceHelpRequests);
			Api.RegisterGetRecommendedAllianceMock (GetRecommendedAlliance);
			Api.RegisterSearchAllianceMock (SearchAllianceMock);
			Api.RegisterGetAllianceDetailMock (GetAllianceDetail);
			Api.RegisterGetApplicantsMock (GetApplicants);
			Api.RegisterGetAllianceGiftsMock (GetAllianceGifts);
			Api.RegisterOpenAllianceGiftsMock (OpenAllianceGifts);
			Api.RegisterGetFieldBossHelpRequestsMock (GetFieldBossHelpRequests);
			Api.RegisterAdministerAllianceMock (AdministerAlliance);
			Api.RegisterGetReinforcementInfoMock (GetReinforcementInfo);
			Api.RegisterGetCrystalCastleReinforcementInfoMock (GetCrystalCastleReinforementInfo);
			Api.RegisterGetAllianceMemorialTitlesMock (GetAllianceMemorialTitles);
			Api.RegisterGetAllianceMembersMock (GetAllianceMembers);
			Api.RegisterGetAllianceAchievementsForAlliancePageMock (GetAllianceAchievementsForAlliancePage);
			Api.RegisterGetAllianceAchievementsForAllianceProfilePageMock (GetAllianceAchievementsForAllianceProfilePage);
			Api.RegisterGetWishesMock (GetWishes);
			Api.RegisterDecideWishMock (DesideWish);
			Api.RegisterGetEffectiveTitleHoldersMock (GetEffectiveTitleHolders);
			Api.RegisterAddAllianceBoardItemMock (AddAllianceBoardItem);
			Api.RegisterUpdateAllianceBoardItemMock (UpdateAllianceBoardItem);
			Api.RegisterRemoveAllianceBoardItemMock (RemoveAllianceBoardItem);
			Api.RegisterGetAllianceBoardItemsMock (GetAllianceBoardItems);
		}

		/// <summary>
		/// Next(5) yields 0 to 4, so each list holds up to four entries. Capacity is 50000 plus 1
		/// to 19 tens of thousands: a roll of 3 gives 80000, and the range is 60000 to 240000.
		/// </summary>
		Task<GetReinforcementInfoResponse> GetReinforcementInfo (GetReinforcementInfoRequest arg)
		{
			var ri = new ReinforcementInfo(
				Enumerable.Range(0, _random.Next(5)).Select(i => CreateReinforcementJob()).ToArray(), 
				Enumerable.Range(0, _random.Next(5)).Select(i => CreateReinforcementReceived()).ToArray());
			var empire = _field.GetEmpire(arg.UserId);
			var resp = new GetReinforcementInfoResponse()
				{ 
				ReinforcementInfo = ri, 
				ReinforcementSoldierCapacity = 50000 + _random.Next (1, 20) * 10000,
				FieldDetail = empire
			};
			return WithDelay(resp);
		}

		/// <summary>
		/// Unlike GetReinforcementInfo, the reinforcement data here comes from the field's crystal
		/// castle rather than from random rolls.
		/// </summary>
		Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforementInfo (Null dummy)
		{
			var ri = CreateReinforcementInfo(_field.CrystalCastle);
			var resp = new GetCrystalCastleReinforcementInfoResponse()
				{ 
				ReinforcementInfo = ri,
				FieldDetail = _field.GetFieldDetailCrystalCastle()
			};
			return WithDelay(resp);
		}

		/// <summary>
		/// Start falls up to 3599 seconds in the past and end up to 3599 seconds ahead, so the
		/// march is in flight now. Both positions use 0 to 1022 on each axis, and each of three
		/// soldier types gets 1 to 999 troops.
		/// </summary>
		JobMarch CreateReinforcementJob()
		{
            return new JobMarch(_random.Next(),
                DateTime.Now.AddSeconds(-_random.Next(3600)), DateTime.Now.AddSeconds(_random.Next(3600)), null, null, null, null,
                new PositionIndex(_random.Next(1023), _random.Next(1023)),
                new PositionIndex(_random.Next(1023), _random.Next(1023)),
                CreateUserOutline(), null,
                new[] { new Soldier(1, _random.Next(1, 1000)), new Soldier(2, _random.Next(1, 1000)), new Soldier(3, _random.Next(1, 1000)), }, 1, MarchType.Reinforcement, null, null,
                new FieldDestinationInfoUser("同盟員", new AllianceSummary(0, null, "abc", 0)), null, null, null, null);
		}

		/// <summary>
		/// Next(1000) allows zero, so a received soldier entry can carry no troops.
		/// </summary>
		ReinforcementReceived CreateReinforcementReceived()
		{
            return new ReinforcementReceived(_random.Next(), new[]
                { new Soldier (1, _random.Next (1000)), new Soldier (2, _random.Next (1000)), new Soldier (3, _random.Next (1000)) }, 
                CreateUserOutline());
		}

		/// <summary>
		/// One random value serves as both ids and as the name suffix: a roll of 42 gives the name
		/// "同盟員42".
		/// </summary>
		UserOutline CreateUserOutline()
		{
			var userId = _random.Next ();
            return UserMock.CreateUser(userId, userId, 1, "同盟員" + userId).ToOutline();
		}

		Soldier CreateSoldier()
		{
			return new Soldier();
		}

		/// <summary>
		/// Uses _otherUsers[0] through [6], so at least seven other users must exist or the
		/// indexing throws. Bonus values rise from 10000/2 to 40000/8 over the first three entries,
		/// and the last four use 5000/1.
		/// </summary>
		Task<GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequests(Null arg)
		{
			var result = new GetFieldBossHelpRequestsResponse();
			result.FieldBosses = new[] {
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(10000, 2), _otherUsers[0].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(20000, 4), _otherUsers[1].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(40000, 8), _otherUsers[2].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(5000, 1), _otherUsers[3].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(5000, 1), _otherUsers[4].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(5000, 1), _otherUsers[5].ToOutline()),
				new FieldBossHelp(_field.CreateFieldBoss(), new FieldBossComboBonus(5000, 1), _otherUsers[6].ToOutline()),
			};
			return WithDelay(result);
		}

		/// <summary>
		/// The user is converted with summon rank 10000 and the alliance is created under
		/// MyAllianceId. Its outline and the membership set by the manager are copied back onto the
		/// user, and a chat group is added.
		/// </summary>
		Task<CreateAllianceResponse> CreateAlliance (CreateAllianceRequest req)
		{
			var buffer = GetSyncDifferenceBuffer();
			User u = buffer.Repository.User.Item;
			var summon = 10000; // 召喚ランク
			var user = u.ToUserForAlliance(summon, 0, 0);

			var result = _allianceManager.Create (user, MyAllianceId, req.Name, req.Tag, req.Description, summon, req.IconId, req.LanguageCode);

			u.Alliance = result.Outline;
			u.AllianceMembership = user.User.AllianceMembership;
			buffer.Update (SyncRepositoryProperties.User, u);

			ChatManager.AddAllianceChatGroup();

			// Confirm comes after Update so the returned difference includes the new alliance and
			// membership.
			var resp = new CreateAllianceResponse(result.Detail, buffer.Confirm ());
			return WithDelay (resp);
		}

		/// <summary>
		/// Both alliance fields are cleared and help-request polling is reset to 0, so the client
		/// stops seeing help prompts for the alliance it left.
		/// </summary>
		Task<LeaveAllianceResponse> LeaveAlliance (LeaveAllianceRequest req)
		{
			var buffer = GetSyncDifferenceBuffer();
			User me = buffer.Repository.User.Item;

			_allianceManager.LeaveAlliance (req.AllianceId, me);

			me.Alliance = null;
			me.AllianceMembership = null;
			buffer.Update (SyncRepositoryProperties.User, me);
			PollingManager.HelpRequest = 0;

			ChatManager.RemoveAllianceChatGroup();

			return WithDelay (new LeaveAllianceResponse (buffer.Confirm ()));
		}

		/// <summary>
		/// The user's alliance and chat group are set, and help polling is raised to 1, only when
		/// the manager returns a detail. A null detail leaves the alliance unchanged and goes back
		/// in the response.
		/// </summary>
		Task<RequestJoinAllianceResponse> RequestJoinAlliance (RequestJoinAllianceRequest req)
		{
			var buffer = GetSyncDifferenceBuffer();

			User me = buffer.Repository.User.Item;

			var detail = _allianceManager.RequestJoinAlliance(req.AllianceId, me);

			if (detail != null)
			{
				me.Alliance = detail.Outline;
				ChatManager.AddAllianceChatGroup();
				PollingManager.HelpRequest = 1;
			}

			// The user is written to the buffer and the quest step is recorded whether or not a
			// detail came back.
			buffer.Update (SyncRepositoryProperties.User, me);
			// クエストの開始は同盟参加申請の後
			QuestManager.CompletedJoinAlliance ();

			return WithDelay (new RequestJoinAllianceResponse (detail, buffer.Confirm ()));
		}

		/// <summary>
		/// No buffer Update or Confirm happens here, so the client receives no repository
		/// difference.
		/// </summary>
		Task<Null> CancelAllianceJoinRequest (CancelAllianceJoinRequestRequest req)
		{
			var buffer = GetSyncDifferenceBuffer();

			User u = buffer.Repository.User.Item;

			_allianceManager.CancelAllianceJoinRequest (req.AllianceId, u);

			return WithDelay (default(Null));
		}

		/// <summary>
		/// Scans every alliance for an applicant whose id matches the player's and returns those
		/// outlines; an empty array results when none match.
		/// </summary>
		Task<GetAllianceJoinRequestResponse> GetAllianceJoinRequest (Null dummy)
		{
			var buffer = GetSyncDifferenceBuffer();

			// 自分が申請した同盟
			var user = buffer.Repository.User.Item;
			var requestedAlliances = _allianceManager.List.Where(a => a.Applicants.Find(u => u.Id == user.Id) != null).ToArray();
			var result = requestedAlliances.Select(a => a.Outline).ToArray();

			return WithDelay (new GetAllianceJoinRequestResponse(result));
		}

		/// <summary>
		/// Each icon uses the same number for both of its first two arguments, from 1 to
		/// AllianceSymbolImageCount inclusive.
		/// </summary>
		Task<GetAvailableAllianceIconsResponse> GetAvailableAllianceIcons (Null arg)
		{
			// 同盟シンボルIDは何かのテーブルにあるのだろうと推測したので、
			// そこから使えるアイコンの一覧を取ると仮定する。
			var result = Enumerable.Range (1, ViewConstants.AllianceSymbolImageCount).Select (i => new Icon (i, i, null, null));
			return WithDelay (new GetAvailableAllianceIconsResponse(result.ToArray()));
		}

		/// <summary>
		/// Example: MaxSupportCount 5, total 3, four cached requests. min(4, 5) adds 4 to give 7,
		/// which is clamped to 5 and so attaches the treasure-box reward. Polling for help is reset
		/// to 0 first.
		/// </summary>
		Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelp (Null dummy)
		{
			var buffer = GetSyncDifferenceBuffer();
			PollingManager.HelpRequest = 0;

			var alliance = GetSmallMasterAlliance ();
			var requestCount = _helpRequests.Length;

			var suportNum = Math.Min (requestCount, alliance.MaxSupportCount);

			_supportedCount += suportNum;
			if (_supportedCount > alliance.MaxSupportCount)
				_supportedCount = alliance.MaxSupportCount;

			//サーバーのバグで、最後の援助の時でもサポートできる残数が0にならない
			var result = new ReceiveAllianceHelpResponse ();
			result.SupportedCount = _supportedCount;
			result.HelpRequests = null;
			if (_supportedCount >= alliance.MaxSupportCount) {
				//サーバーのバグで、最後の援助の時だけtreasure_boxで返ってくる
				result.Reward = new RewardPlanTreasureBox (1, 1);
			}
			return WithDelay (result);
		}

		/// <summary>
		/// Rebuilds the cache from the player's current alliance, so ReceiveAllianceHelp counts the
		/// members as of this call.
		/// </summary>
		Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequests (Null dummy)
		{
			var buffer = GetSyncDifferenceBuffer();
			_helpRequests = GetHelpRequiests (buffer.Repository.User.Item).ToArray ();
			var result = new GetAllianceHelpRequestsResponse ();
			result.HelpRequests = _helpRequests;
			result.SupportedCount = _supportedCount;
			return WithDelay (result);
		}

		UniversalAllianceMaster GetSmallMasterAlliance ()
		{
            return Masters.CurrentUniversalAllianceMaster;
		}

		/// <summary>
		/// user.Alliance must be non-null and match a listed alliance, or the lookup result is
		/// dereferenced as null. The query is lazy and runs when the caller calls ToArray. Members
		/// whose id equals the user's are left out.
		/// </summary>
		IEnumerable<AllianceHelpRequest> GetHelpRequiests (User user)
		{
            var alliance = _allianceManager.List.FirstOrDefault(a => a.Outline.Id == user.Alliance.Id);
			return alliance.Members.Where (x => x.Id != user.Id).Select (CreateAllianceHelpRequest);
		}

		/// <summary>
		/// Picks one of three job kinds at random. Each job starts now, completes a day later and
		/// carries the same help info.
		/// </summary>
		Job CreateJob()
		{
			var started = DateTime.Now;
			var completed = DateTime.Now.AddDays(1);
			var helpInfo = new AllianceHelpInfo(0, 25);
            var healings = EnumerableEx.Singleton(new Soldier(1, 1000));

			switch (_random.Next(3))
			{
			case 0:
				// Random.Next's upper bound is exclusive, so with a largest grade count of 10 the
				// level is 1 to 9.
				var bt = Masters.Buildings.Select(m => m.Id).Choose(_random);
				var level = _random.Next(1, Masters.Buildings.Max(m => m.Grades.Length));
				return new JobBuilding(_jobId++, started, completed, null, null, null, helpInfo, 1, null, bt, level);
			case 1:
				var tree = Masters.GetAcademyAbility().Trees.Choose(_random);
				var node = tree.Nodes.Choose(_random);
                // As with buildings, the research level runs from 1 to one less than the node's
                // grade count.
                return new JobResearch(_jobId++, started, completed, null, null, null, helpInfo, tree.Id, node.Id, _random.Next(1, node.Grades.Count()));
			case 2:
				return new JobHealing(_jobId++, started, completed, null, null, null, helpInfo, healings.ToArray(), null);
			}
			// Next(3) yields only 0, 1 or 2, so this line is not reached; the language still
			// requires every path to return a value.
			return null;
		}
	}
}
