/*
 * Serves canned, in-memory responses for game options, announcements, the user icon, the treasure
 * box, rankings and ranking events. Every async method awaits Delay() once, either before doing
 * its work or as the continuation that builds the response. State changes go through the buffer
 * from GetSyncDifferenceBuffer, whose Update, UpdateRange or RemoveRange results are returned.
 * Some methods return the pending difference and others call Confirm() first. Ranking data and one
 * announcement come from System.Random, so results differ between calls.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.DataModels;

// ReSharper disable PossibleNullReferenceException
namespace Belsavio.Mock
{
	public partial class ApiFactory : IApiFactory
	{
		/// <summary>
		/// Lazy iterator, so each enumeration rebuilds every entry, including a new Random and a
		/// new set of random buttons. The yield order is the order callers receive, and the entries
		/// cover each AnnouncementType and every document item kind used here.
		/// </summary>
		IEnumerable<ApiFactory.Announcement> GetAnnouncements() {
			#region Content

			yield return Announcement.Create(AnnouncementType.Announcement, "通常お知らせ", "発表から5年、ついに正式サービス開始", new DocumentItem[] {
				new DocumentItemText("ここであったが100年目！ボタンを押して始めよう！"),
				new DocumentItemPageButton("Startup", "スタート"),
				new DocumentItemText("※ ボタンをおすとタイトルに戻ります。"),
			});

			// Only this entry passes the named updatedAt argument; the others use the default of
			// Create.
			yield return Announcement.Create(AnnouncementType.Maintainace, "メンテナンスお知らせ", "2016/01/01 ～2020/12/31の間、メンテナンスを行います。", new DocumentItem[] {
				new DocumentItemText("どこいってもメンテ"),
				new DocumentItemPageButton("Announcement", "お知らせ"),
			}, updatedAt: new DateTime(2015, 12, 30, 2, 22, 22));

			yield return Announcement.Create(AnnouncementType.Bug, "不具合お知らせ", "中の人がすり替わってしまう問題について", new DocumentItem[] {
				new DocumentItemText("バグ？bag?")
			});

			yield return Announcement.Create(AnnouncementType.Event, "イベントお知らせ", "みんながハピハピ☆なイベントはじまるよ♪", new[] {
				new DocumentItemText("幸せとは" + GetStringWithColorTag("ハピハピ☆", ColorConstants.Green) + "なこと。")
			});

			yield return Announcement.Create(AnnouncementType.Feature, "機能追加お知らせ", "ランダムにログインアカウントが切り替わる機能を実装します！", new[] {
				new DocumentItemText("サーバーへの接近に失敗しました。ログインゲームへようこそ。")
			});

			// Sets bannerId on the announcement itself, while the next entry instead places
			// DocumentItemBanner items inside the body, once alone and once as a pair.
			yield return Announcement.Create(AnnouncementType.Announcement, "概要バナー", "バナー画像がリストに表示されれば正常", new[] {
				new DocumentItemText("ここにはバナーないよ！出るのは概要だよ！")
			}, bannerId: 1);

			yield return Announcement.Create(AnnouncementType.Announcement, "詳細バナー", "詳細ページにバナーが表示されます", new[] {
				new DocumentItemText("★☆★ ここから バナー ☆★☆"),
				new DocumentItemBanner(1),
				new DocumentItemText("★☆★ ここまで バナー ☆★☆"),
				new DocumentItemText("★☆★ ここから２つ バナー ☆★☆"),
				new DocumentItemBanner(1),
				new DocumentItemBanner(2),
				new DocumentItemText("★☆★ ここまで２つ バナー ☆★☆")
					});

			// The only entry created with isPinned set to true.
			yield return Announcement.Create(AnnouncementType.Announcement, "重要お知らせ", "これ重要！！！！", new[] {
				new DocumentItemText("僕より低いオーダーはいないはず！！")
			}, isPinned: true);

			// The positional 8 fills the parameter that follows the item array in Create.
			yield return Announcement.Create(AnnouncementType.Announcement, "表示オーダー8お知らせ", "表示順のオーダー8のお知らせ", new[] {
				new DocumentItemText("表示順の意識高いお知らせ")
			}, 8);

			var random = new Random();
			// Next(5) returns 0 to 4, so each of the 30 items is one of the five scene buttons and
			// the default null branch is never taken.
			yield return Announcement.Create(AnnouncementType.Announcement, "ごちゃまぜボタン", "詳細画面：いろんなページに遷移する用のボタン", Enumerable.Range(0, 30).Select(x => {
				switch(random.Next(5)) {
				case 0: return new DocumentItemPageButton(DefinedScenes.Emblems, "遷移するよ");
				case 1: return new DocumentItemPageButton(DefinedScenes.Sweepable, "徘徊できるよ");
				case 2: return new DocumentItemPageButton(DefinedScenes.GirlsList, "今日の女子探し");
				case 3: return new DocumentItemPageButton(DefinedScenes.Inn, "涙のヌルデンバーン");
				case 4: return new DocumentItemPageButton(DefinedScenes.News, "トップニュース");
				default: return null;
				}
			}).ToArray());

			yield return Announcement.Create(AnnouncementType.Announcement, "ヘッダーテキスト", "詳細画面：ヘッダー", new DocumentItem[] {
				new DocumentItemHeader(50, "僕、ヘッダーになる！！"),
				new DocumentItemText("僕、テキスト...")
					});

			// Range(1, 5) passes the ids 1 through 5 to CreateHelpItem, giving five help items.
			yield return Announcement.Create(AnnouncementType.Announcement, "ヘルプボタン", "詳細画面：ヘルプボタン", Enumerable.Range(1, 5).Select(HelpDocumentItem.CreateHelpItem).ToArray());

			yield return Announcement.Create(AnnouncementType.Announcement, "外部ブラウザ立ち上げのお知らせ", "詳細画面：いろいろリンクあるよ", new[] {
				new DocumentItemOpenUrlButton("http://company.example/", "苦情の申し入れ先"),
				new DocumentItemOpenUrlButton("http://company.example/service", "グッドサービス紹介"),
				new DocumentItemOpenUrlButton("http://company.example/service/project_nextdot", "移住先"),
				new DocumentItemOpenUrlButton("http://company.example/contact", "メールしよう！"),
			});
			#endregion
		}

		public async Task<DataModels.SetGameOptionResponse> SetGameOptionAsync(DataModels.SetGameOptionRequest arg)
		{
			await Delay();
			// Keeps the option in _socialOption and echoes the same object back as an Updated
			// difference.
			_socialOption = arg.Option;
			return new DataModels.SetGameOptionResponse(new Belsavio.DataModels.SyncDifference<Belsavio.DataModels.SocialOption>(DataModels.SyncAction.Updated, arg.Option));
		}

		public async Task<DataModels.SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(DataModels.SetDailyBarrierEnabledRequest arg)
		{
			await Delay();
			var syncDiffBuffer = this.GetSyncDifferenceBuffer();
			// The shared DailyBarrierInfo item is changed in place before Update, so the recorded
			// difference carries the new value.
			var barrierInfo = syncDiffBuffer.Repository.DailyBarrierInfo.Item;
			barrierInfo.IsEnabled = arg.Enabled;
			var result = syncDiffBuffer.Update(DataModels.SyncRepositoryProperties.DailyBarrierInfo, barrierInfo);
			return new DataModels.SetDailyBarrierEnabledResponse(result);
		}

		public async Task<DataModels.UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(DataModels.UpdateDailyBarrierStartTimeRequest arg)
		{
			await Delay();
			var syncDiffBuffer = this.GetSyncDifferenceBuffer();
			// Same read, modify, Update sequence as the enabled flag, applied here to StartTime.
			var barrierInfo = syncDiffBuffer.Repository.DailyBarrierInfo.Item;
			barrierInfo.StartTime = arg.StartTime;
			var result = syncDiffBuffer.Update(DataModels.SyncRepositoryProperties.DailyBarrierInfo, barrierInfo);
			return new DataModels.UpdateDailyBarrierStartTimeResponse(result);
		}

		/// <summary>
		/// Yields exactly four rankings, each with a point value from 1 to 999999 shown with "pt"
		/// appended. For example, Next(1, 4) gives 1 to 3 and Next(2000) gives 0 to 1999.
		/// </summary>
		internal IEnumerable<DataModels.AchievementRanking> CreateFakeAchievementRanking(System.Random random) {
			var point = random.Next(1, 1000000);
			yield return new DataModels.AchievementRanking("パワー", point.ToSeparateString() + "pt", point, random.Next(1, 4), random.Next(1, 4));
			point = random.Next(1, 1000000);
			yield return new DataModels.AchievementRanking("ボス討伐ポイント", point.ToSeparateString() + "pt", point, random.Next(1, 3000), random.Next(2000));
			point = random.Next(1, 1000000);
			yield return new DataModels.AchievementRanking("攻撃で倒した兵士ポイント", point.ToSeparateString() + "pt", point, random.Next(1, 30), random.Next(20));
			point = random.Next(1, 1000000);
			yield return new DataModels.AchievementRanking("防御で倒した兵士ポイント", point.ToSeparateString() + "pt", point, random.Next(1, 300), random.Next(200));
		}

		public async Task<DataModels.UpdateUserIconResponse> UpdateUserIconAsync(DataModels.UpdateUserIconRequest arg) {
			await Delay();
			// First throws InvalidOperationException when no icon has the requested Id.
			var icon = this.Icons.First(x => x.Id == arg.Id);
			var difference = this.GetSyncDifferenceBuffer().Update(DataModels.SyncRepositoryProperties.OwnedUser, icon);
			return new DataModels.UpdateUserIconResponse(difference);
    }

    public async Task<DataModels.GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(GetUserOutlineFromUniverseRequest request) {
			await Delay();
			// Builds 30 users with ids 1 to 30, named by appending the id to the request name, so
			// "abc" gives "abc1" through "abc30".
			var createUserOutlineFromUniverse = Enumerable.Range(1, 30)
				.Select(id => UserExtensions.ToOutline(UserMock.CreateUser(id, id, 1, request.Username + id)))
				.ToArray();
			return new GetUserOutlineFromUniverseResponse(createUserOutlineFromUniverse);
		}

		public async Task<DataModels.OpenTreasureBoxResponse> OpenTreasureBoxAsync(DataModels.OpenTreasureBoxRequest request) {
			var treasureBox = EventInfoExecutor.SearchTreasureBox(null, 1);

			const int useItemNum = TreasureBoxEventInfoExecutor.TFF2_USE_ITEM_NUM;

			// Starts a buffer that already holds the key deduction of TFF2_USE_ITEM_NUM
			// TreasureBoxKey3 items.
			var syncDiff = this.GetSyncDifferenceBufferFromItemDiff(new Dictionary<DataConstants.ItemKind, int>() { { DataConstants.ItemKind.TreasureBoxKey3, -useItemNum } });

			// Marks the box as got before recording it, so the difference carries IsGot set to
			// true.
			treasureBox.IsGot = true;
			syncDiff.Update(DataModels.SyncRepositoryProperties.TreasureBoxInfos, treasureBox);

			var rewards = new List<Belsavio.DataModels.RewardPlan>();

			// The rewards are fixed: 10000 MasterCoin plus one Banner reward, whatever the request
			// contains.
			rewards.Add(new RewardPlan(GenerationKind.NormalItem, DataConstants.ItemKind.MasterCoin, 10000));
			rewards.Add(new RewardPlan(GenerationKind.Banner, 4, 0));

			// The buffer is confirmed only after the delay, inside the continuation.
			return await Delay().ContinueWith((task) => new DataModels.OpenTreasureBoxResponse(rewards, syncDiff.Confirm()));
		}

		public async Task<DataModels.GetRankingOutlinesResponse> GetRankingOutlinesAsync(DataModels.GetRankingOutlinesRequest req) {
			// Makes one outline per RankingOutlines entry and sorts them by the top rank's
			// ParameterA, highest first. Reading .Value on RankingType or PeriodType throws when
			// either is null.
			var createRankingOutlines = this.RankingOutlines
				.Select(x => this.CreateRankingOutline(x.id, x.name, req.RankingType.Value, req.PeriodType.Value))
				.OrderByDescending(ro => ro.TopRank.ParameterA)
				.ToArray();

			return await Delay().ContinueWith((task) => new DataModels.GetRankingOutlinesResponse(null, createRankingOutlines, req.RankingType.Value, req.PeriodType.Value));
		}

		/// <summary>
		/// Always yields 100 entries with indices 0 to 99. Only the entry where i + 1 equals myRank
		/// is flagged, so myRank 5 flags index 4, and a myRank outside 1 to 100 flags none.
		/// </summary>
		internal IEnumerable<DataModels.Ranking> CreateFakeRanking(DataModels.RankingType type, int myRank) {
			for(int i = 0; i < 100; ++i) {
				var ranking = this.CreateRanking(type, i, i + 1 == myRank);
				yield return ranking;
			}
		}

		public async Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(GetAllianceAchievementsRequest req) {

			await Delay();
			var alliance = this.Alliances.FirstOrDefault(x => x.Outline.Id == req.AllianceId);
			var outline = alliance == null ? null : alliance.Outline;
			// An unknown AllianceId ends in NoSuchDataFoundException instead of an empty response.
			if(outline == null) {
				throw new Util.NoSuchDataFoundException("Alliance Not Found.");
			}
			return new GetAllianceAchievementsResponse(new Belsavio.DataModels.AllianceInfo(null, outline));
		}


		public async Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(ReadRankingEventProgressRequest arg) {
			// When the manager has no progress for this id, a zeroed default progress is returned
			// in its place.
			var progress = _eventManager.ReadRankingEventProgress(arg.Id) ?? new DataModels.RankingEventProgress(arg.Id, 0, 0, 0, 0, 0, 0, 1, 1);

			var eventOutline = _eventManager.GetRankingEvents().Find(x => x.Id == arg.Id);
			// Sets IsRead on the manager's outline object, then records it and returns the
			// buffer's pending entry for this id, unconfirmed.
			eventOutline.IsRead = true;

			var differenceBuffer = this.GetSyncDifferenceBuffer();
			differenceBuffer.Update(DataModels.SyncRepositoryProperties.RankingEventOutlines, eventOutline);
			var difference = differenceBuffer.RankingEventOutlines.Find(o => o.Item.Id == arg.Id);

			var progresses = _eventManager.GetJoiningRankingEventProgresses();
			return await Delay().ContinueWith(x => new ReadRankingEventProgressResponse(new DataModels.RankingEventProgress[] { progress }, difference));
		}

		public async Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(GetRankingEventDetailRequest arg) {
			await Delay();
			var detail = _eventManager.GetRankingEventDetail(arg.Id);
			return new GetRankingEventDetailResponse(detail);
		}

		public async Task<UpdateRankingEventsResponse> UpdateRankingEventsAsync(Null arg) {
			await Delay();
			var buffer = this.GetSyncDifferenceBuffer();
			var rankingEventOutlines = _eventManager.GetUpdateRankingEvents();
			var removeRankingEventOutlines = _eventManager.GetRemovingRankingEvents();
			// Updates are applied before removals, and Confirm() runs after both; only the
			// confirmed RankingEventOutlines part goes into the response.
			buffer.UpdateRange(DataModels.SyncRepositoryProperties.RankingEventOutlines, rankingEventOutlines);
			buffer.RemoveRange(DataModels.SyncRepositoryProperties.RankingEventOutlines, removeRankingEventOutlines);
			var response = buffer.Confirm().RankingEventOutlines;
			return new UpdateRankingEventsResponse(response);
		}
	}
}
