/*
 * Serves mock API responses for friendship-point stories, valiant hero reads, hero changes and
 * several small adapter helpers, with fixed or random data instead of a server. Most handlers take
 * a sync difference buffer from GetSyncDifferenceBuffer and change items in its Repository. They
 * record each change with Update or Add, then call Confirm or ConfirmOnce and put the result in
 * the response. Responses come back through WithDelay or Delay().Then. Handlers share the
 * factory's _random, _storyIndex, _storyOutlines, _valiant and _allianceManager, and Announcement
 * ids come from one static counter.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
namespace Belsavio.Mock
{
	public partial class ApiFactory : IApiFactory
	{
		class Announcement
		{
			/// <summary>
			/// Static, so one counter is shared by every Announcement; the first one created gets
			/// id 1.
			/// </summary>
			static int _newId = 1;
			public AnnouncementOutline Outline { get; private set; }
			public AnnouncementDetail Detail { get; private set; }
			/// <summary>
			/// Read from the outline, so it always equals the id the outline was built with.
			/// </summary>
			public int Id { get { return Outline.Id; } }
			private Announcement(AnnouncementOutline outline, AnnouncementDetail detail)
			{
				Outline = outline;
				Detail = detail;
			}
			/// <summary>
			/// Post-increment: each read returns the current value and then advances it, e.g. 1,
			/// then 2 on the next read.
			/// </summary>
			private static int NewId { get { return _newId++; } }
			/// <summary>
			/// Takes the next id, builds the outline from the given fields and wraps the items in a
			/// detail; a null dateTime becomes DateTime.Now at the time of the call.
			/// </summary>
			internal static Announcement Create(
				AnnouncementType type, string title, string description, DocumentItem[] announcementItems,
				int order = 0, bool? isImportant = null, int? imageId = null, DateTime? dateTime = null)
			{
				var id = NewId;
				var outline = new AnnouncementOutline(id, title, type, null, dateTime ?? DateTime.Now, order, isImportant, imageId, description, null);
				var detail = new AnnouncementDetail(announcementItems);
				return new Announcement(outline, detail);
			}
		}

		class PGN
		{
			internal const string StartupKey = "Startup";
			internal const string CityKey = "City";
			internal const string CitySummaryKey = "CitySummary";
			internal const string CrystalCastleKey = "CrystalCastle";
			internal const string FieldKey = "Field";
			internal const string QuestKey = "Quest";
			internal const string AllianceKey = "Alliance";
			internal const string HospitalKey = "Hospital";
			internal const string SoldierKey = "Soldier";
			internal const string ValiantKey = "Valiant";
			internal const string EquipmentKey = "Equipment";
			internal const string EnhancerKey = "Enhancer";
			internal const string MaterialKey = "Material";
			internal const string SmithyCombineEnhancerKey = "SmithyCombineEnhancer";
			internal const string SmithyCombineMaterialKey = "SmithyCombineMaterial";
			internal const string MarchKey = "March";
			internal const string ConsumableKey = "Consumable";
			internal const string TreasureBoxKey = "TreasureBox";
			internal const string InventoryKey = "Inventory";
			internal const string SmithyKey = "Smithy";
			internal const string ReportKey = "Report";
			internal const string ResearchKey = "Research";
			internal const string BoostKey = "Boost";
			internal const string EventKey = "Event";
			internal const string OthersKey = "Others";
			internal const string RankingKey = "Ranking";
			internal const string ShopKey = "Shop";
			internal const string WatchtowerKey = "Watchtower";
			internal const string ProfileKey = "Profile";
			internal const string MemorialTitleKey = "MemorialTitle";
			internal const string AllianceOperationKey = "AllianceOperation";
			internal const string AnnouncementKey = "Announcement";
			internal const string ChargeCoinShopKey = "ChargeCoinShop";
			internal const string HelpKey = "Help";
			internal const string BookmarkKey = "Bookmark";
			internal const string PrisonKey = "Prison";

			static string[] Keys = new[] {
				StartupKey,CityKey, CitySummaryKey, CrystalCastleKey, FieldKey, QuestKey, AllianceKey, HospitalKey, SoldierKey, ValiantKey, EquipmentKey, EnhancerKey, MaterialKey, SmithyCombineEnhancerKey, SmithyCombineMaterialKey, MarchKey, ConsumableKey, TreasureBoxKey, InventoryKey, SmithyKey, ReportKey, ResearchKey, BoostKey, EventKey, OthersKey, RankingKey, ShopKey, WatchtowerKey, ProfileKey, MemorialTitleKey,AllianceOperationKey, AnnouncementKey, ChargeCoinShopKey, HelpKey, BookmarkKey, PrisonKey
			};

			/// <summary>
			/// Uses the caller's Random for the index, so the caller's seed decides which key comes
			/// out.
			/// </summary>
			internal static string GetKey(Random random)
			{
				return Keys[random.Next(Keys.Length - 1)];
			}
		}


		partial class RankingOutlineMock
		{
			/// <summary>
			/// Sets Id and Name, which are declared in another part of this partial class.
			/// </summary>
			public RankingOutlineMock(int id, string name)
			{
				Id = id;
				Name = name;
			}
		}


		/// <summary>
		/// Advances _storyIndex, makes 1 or 2 rewards (Next(2) gives 0 or 1, plus 1), sets the
		/// story badge to 3, queues a notification, and returns all of it with a one-time confirmed
		/// difference.
		/// </summary>
		private Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStory(ReadFriendshipPointStoryRequest arg)
		{
			_storyIndex++;
			var rewardPlans = Masters.CreateRewards(_random.Next(2) + 1, _random);
			var sb = GetSyncDifferenceBuffer();
			var badge = sb.Repository.Badges.Items.FirstOrDefault(x => x.Type == BadgeType.FriendshipPointStory);
			// When no FriendshipPointStory badge exists, badge stays null and is still passed to Update
			// below.
			if (badge != null) badge.Count = 3;
			sb.Update(SyncRepositoryProperties.Badges, badge);

			// Id 0 and no sound; because it goes into the buffer, the client receives it with the
			// sync difference rather than as a separate field.
			var notification = new NotificationEmphasis(0, "ストーリー解放", "クローディアの「エピソード4」を解放！", NotificationSoundType.None, 0);
			sb.Add<Notification>(SyncRepositoryProperties.Notifications, notification);

			// The story outlines are the factory's shared list, not ones built for this request.
			var response = new ReadFriendshipPointStoryResponse(rewardPlans.ToArray(), _storyOutlines, sb.ConfirmOnce());
			return WithDelay(response);
		}

		private Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummary(GetFriendshipPointStorySummaryRequest arg)
		{
			// Ignores the request and always returns the same title with ids 1 and 2.
			var response = new GetFriendshipPointStorySummaryResponse("午後のお楽しみ", new[] { 1, 2 });
			return WithDelay(response);
		}

		Task<ReadValiantLevelUpSummaryResponse> ReadValiantLevelUpSummary(Null arg)
		{
			var syncDiff = GetSyncDifferenceBuffer();
			var hero = syncDiff.Repository.ValiantRepository.Hero.Item;
			// Only the hero's level goes into the sync difference, and the response carries it.
			syncDiff.Update(SyncRepositoryProperties.ReadValiantLevel, hero.Level);

			// Confirm runs inside the continuation after Delay, and the response takes only
			// ReadValiantLevel from the confirmed difference.
			return Delay().Then(_ => new ReadValiantLevelUpSummaryResponse(syncDiff.Confirm().ReadValiantLevel));
		}

		Task<GetFriendshipPointStoryUnreadIdsResponse> GetFriendshipPointStoryUnreadIds(Null arg)
		{
			var ids = new[]
			{
				1
				,3
			};

			// Always reports ids 1 and 3 as unread.
			return Delay().Then(_ => new GetFriendshipPointStoryUnreadIdsResponse(ids));
		}
		Task<GetUnlockedValiantTemplateIdsResponse> GetUnlockedValiantTemplateIds(Null arg)
		{
			// Each id from 1 to 6 is kept when Next(100) is 31..99, 69 of 100 values. Where is
			// lazy, so the draws happen each time ids is enumerated.
			var ids = Enumerable.Range(1, 6).Where(b => this._random.Next(100) > 30);

			return Delay().Then(_ => new GetUnlockedValiantTemplateIdsResponse(ids));
		}

		/// <summary>
		/// Looks up the valiant with _valiant's id in the buffer, changes its template to the
		/// requested one, brings a dead hero back to Active, and returns the confirmed Valiants
		/// difference.
		/// </summary>
		Task<ChangeHeroResponse> ChangeHero(ChangeHeroRequest arg)
		{
			var sb = GetSyncDifferenceBuffer();
			var vh = sb.Repository.Valiants.GetItem(_valiant.Id);
			vh.Info.TemplateId = arg.HeroTemplateId;
			var v = (vh as ValiantHero);
			// Only Dead changes; every other status is kept as it is.
			if (v.StatusType == HeroStatusType.Dead) v.StatusType = HeroStatusType.Active;
			sb.Update(SyncRepositoryProperties.Valiants, vh);

			var response = new ChangeHeroResponse(sb.Confirm().Valiants);
			return WithDelay(response);
		}

		/// <summary>
		/// These three ignore their argument and pass on to the parameterless factory methods.
		/// </summary>
		JobMarch CreateReinforcementJob(int b) => CreateReinforcementJob();
		ReinforcementReceived CreateReinforcementReceived(int b) => CreateReinforcementReceived();
		AllianceHelpRequest CreateAllianceHelpRequest(UserForAlliance m) => new AllianceHelpRequest(m.User, CreateJob());

		/// <summary>
		/// Ignores x; true when the random value is even, about half the time.
		/// </summary>
		bool OneInAlliance(int x) => _random.Next() % 2 == 0;
		UserOutlineForWorldSearch CreateUserOutline(int id)
		{
			// Takes the leader of a randomly chosen alliance and stamps the given id as its title
			// id; the second value passed on is random in 1..999.
			var outline = _random.Choose(_allianceManager.List).Detail.Leader.User;
			outline.EffectiveTitleMasterId = id;
			return new UserOutlineForWorldSearch(outline, _random.Next(1, 1000));
		}

		/// <summary>
		/// Treats the job as already finished by passing it to OnJobFinished.
		/// </summary>
		void Add(Job job) => OnJobFinished(job);

		/// <summary>
		/// These four ignore the task and return only the current buffer's confirmed difference.
		/// </summary>
		RemoveEquipmentFromResponse RemoveTmpEquipmentFrom(Task b) => new RemoveEquipmentFromResponse(GetSyncDifferenceBuffer().Confirm());
		RemoveEquipmentResponse RemoveTmpEquipment(Task b) => new RemoveEquipmentResponse(GetSyncDifferenceBuffer().Confirm());
		AddEquipmentResponse AddTmpEquipment(Task b) => new AddEquipmentResponse(GetSyncDifferenceBuffer().Confirm());
		AddEnhancerResponse AddTmpEnhancer(Task b) => new AddEnhancerResponse(GetSyncDifferenceBuffer().Confirm());


		/// <summary>
		/// Turns every delivered equipment record into a smithy craft entry, field for field.
		/// </summary>
		GetSmithyInfoResponse AddDummyHistory(Task b) => new GetSmithyInfoResponse(DeliveredEquipments.Select(x => new SmithyInfoCraft(x.AcquiredDate, x.Equipment, x.Enhancer, x.Rewards, x.IsGreatSuccess, x.InstanceAbilityDramaMasterId)).ToArray());

		/// <summary>
		/// Puts 10 newly created crafted equipments after the received ones.
		/// </summary>
		GetCraftedEquipmentHistoryResponse AddDummyReceived(Task b) => new GetCraftedEquipmentHistoryResponse(ReceivedEquipments.Concat(CreateCraftedEquipments(10)).ToArray());


		JobMarch CreateReinforcementJob2(int b) => CreateReinforcementJob();
		/// <summary>
		/// Each call builds a new alliance outline for the assisted user.
		/// </summary>
		BattleAssistedUser CreateBattleAssistedUser1(int i) => CreateAssistedUser(CreateAllianceOutline());
		BattleAssistedUser CreateBattleAssistedUser2(int i) => CreateAssistedUser(CreateAllianceOutline());
		/// <summary>
		/// Ignores the task and adds a post-war job through JobManager with false and 20.
		/// </summary>
		void OnRequestedCancelBattleAssistance(Task b) => this.JobManager.AddPostWar(false, 20);
	}
}
