/*
 * Builds an in-memory, pre-filled inbox of game reports and mail for the current user, and
 * supports simple read, protect, reply and delete actions on it. The constructor creates a fixed
 * set of sample battle, defense, gathering, scouting, field-boss, event, hero-sealing, mail,
 * alliance-invitation and general reports, each through a CreateReport* helper. Each helper takes
 * the next number from one shared counter, stamps the current user id, the world id and the
 * current time, and appends the result through Add. The later methods find reports by that number.
 * Creation order matters because it sets both the ids and which values the seeded random generator
 * hands out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Mock.Report
{
	using Report = Belsavio.DataModels.Report;

	class ReportManager
	{
		/// <summary>
		/// Source of the current user, the world id and the city position used by every report
		/// helper after construction.
		/// </summary>
		SyncRepository _repository;
		/// <summary>
		/// Supplies generated rewards and bosses, and is passed to event progress creation.
		/// </summary>
		MasterRepository _masters;
		/// <summary>
		/// Being an iterator, each enumeration runs the body again and builds a new alliance and
		/// ten new users, so callers that need the same instances must materialize it once.
		/// </summary>
		IEnumerable<UserOutline> GetReceiveUsers(UserMock userMock)
		{
			// One alliance object is shared by all ten users produced in a single enumeration.
			var alliance = new AllianceOutline(new AllianceSummary(1, "受信者さん同盟", "RCV", 1), 1, "受信者さん同盟", "常に受け身です", 1000, 10, 173205, null, default, default);
			// The digit separators make these ids plain numbers, for example 200_00 is 20000 and
			// 200_09 is 20009.
			yield return userMock.CreateUser(200_00, 200_00, 1, "受信者さん１", "今日も受け身", "受け身街１", "受け身勇者１", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_01, 200_01, 2, "受信者さん２", "今日も受け身", "受け身街２", "受け身勇者２", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_02, 200_02, 3, "受信者さん３", "今日も受け身", "受け身街３", "受け身勇者３", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_03, 200_03, 1, "受信者さん４", "今日も受け身", "受け身街４", "受け身勇者４", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_04, 200_04, 2, "受信者さん５", "今日も受け身", "受け身街５", "受け身勇者５", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_05, 200_05, 3, "受信者さん６", "今日も受け身", "受け身街６", "受け身勇者６", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_06, 200_06, 1, "受信者さん７", "今日も受け身", "受け身街７", "受け身勇者７", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_07, 200_07, 2, "受信者さん８", "今日も受け身", "受け身街８", "受け身勇者８", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_08, 200_08, 3, "受信者さん９", "今日も受け身", "受け身街９", "受け身勇者９", default, alliance).ToOutline();
			yield return userMock.CreateUser(200_09, 200_09, 1, "受信者さん１０", "今日も受け身", "受け身街１０", "受け身勇者１０", default, alliance).ToOutline();
		}
		/// <summary>
		/// Backing store for every report; insertion order is creation order.
		/// </summary>
		readonly List<Report> _list = new List<Report>();
		/// <summary>
		/// Hands out the live list, so adding or deleting while a caller enumerates it makes List
		/// throw InvalidOperationException.
		/// </summary>
		public IEnumerable<Report> List => _list.AsEnumerable();
		/// <summary>
		/// Single counter shared by every report type, so ids stay unique across mailboxes and Get
		/// can match on the number alone.
		/// </summary>
		int _reportId = 0;
		/// <summary>
		/// Fixed seed gives the same sequence of random values on every run, as long as the calls
		/// consuming it keep their order.
		/// </summary>
		Random _random = new Random(1297312);
		readonly Alliance.AllianceManager _allianceManager;

		/// <summary>
		/// Every sample report is created here, in sequence, so the first battle report gets id 0
		/// and each later one gets the next number.
		/// </summary>
		public ReportManager(SyncRepository repository, UserMock userMock, MasterRepository masters, Alliance.AllianceManager allianceManager)
		{
			_repository = repository;
			_masters = masters;
			_allianceManager = allianceManager;
			// One hero outline is reused across the battle, demolition, scouting and sealing
			// reports.
			var valiant = userMock.CreateHeroOutline(1000, default, default);
			// The user's own side, placed at their city, reused by the four battle and defense
			// reports below.
			var own = new BattleReport(
				true,
				repository.User.Item.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, (PositionIndex)repository.CityPosition.Item),
				new BattleReportSoldiersItem(1000, 10, 50, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 100, 60), 2000),
				1000);
			// Next(1, 8) yields 1 to 7. The same user object is the opponent, the reinforcing user
			// in scout reports and the sender of the received mail.
			var user = userMock.CreateUser(1000, 1000, _random.Next(1, 8), "おらおら", "初心者です。強い同盟に入れて下さい！", "みかん箱", null, 31).CreateAlliance(40, null, null, "理想郷、かな。");
			// The enemy side at a fixed position (100, 100) in the current world.
			var opponent = new BattleReport(
				false,
				user.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, new PositionIndex(100, 100)),
				new BattleReportSoldiersItem(300, 200, 100, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 70, 30), 100),
				10000);
			{
				// Next(500) gives each coordinate in 0 to 499; this draw happens after the one for
				// the user above.
				var position = new PositionIndex(_random.Next(500), _random.Next(500));
				CreateReportBattle(
					$"戦闘レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前を攻撃しました。",
					position,
					false,
					default,
					default,
					own,
					opponent);
			}
			{
				// The only battle report here that carries resource changes and generated rewards.
				var position = new PositionIndex(50, 60);
				CreateReportBattle(
					$"戦闘レポート(X{position.X},Y{position.Y})",
					"勝利",
					"(Abc)敵の名前を攻撃しました。",
					position,
					true,
					new[] { ParameterCode.Wood.Current(1000), ParameterCode.Stone.Current(200), ParameterCode.Ore.Current(10000), ParameterCode.Food.Current(3000), ParameterCode.Coin.Current(999999) },
					_masters.CreateRewards(10, _random, true),
					own,
					opponent);
			}
			{
				// The defense reports use the user's city position, cast to PositionIndex for the
				// title and the report.
				var position = (PositionIndex)repository.CityPosition.Item;
				CreateReportBattle(
					$"防衛レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前から本拠地に攻撃を受けました。",
					position,
					false,
					new[] { ParameterCode.Food.Current(-1000), ParameterCode.Stone.Current(-200) },
					default,
					own,
					opponent);
			}
			{
				var position = (PositionIndex)repository.CityPosition.Item;
				CreateReportBattle(
					$"防衛レポート(X{position.X},Y{position.Y})",
					"勝利",
					"(Abc)敵の名前から本拠地に攻撃を受けました。",
					position,
					true,
					default,
					default,
					own,
					opponent);
			}
			// Adds four more battle reports with their own random positions; it must run at this
			// point to keep the random sequence and the ids that follow unchanged.
			CreateReportBattleDemolition(repository, valiant, user);
			{
				// A gathering report with a random position and no item rewards.
				var position = new PositionIndex(_random.Next(500), _random.Next(500));
				CreateReportCollection(
					"鉱山(レベル4)",
					"採集レポート",
					"鉱石を採集しました",
					position,
					new[] { ParameterCode.Stone.Current(50000) },
					default);
			}
			{
				// The gain value is created once and shared by all eight scout reports.
				var gain = ParameterCode.Attack.Gain(1000);
				// Eight scout reports, one for each ability 1 to 8, differing in body text and
				// ScoutAbility.
				for (int i = 0; i < 8; i++)
				{
					CreateReportScout(
						$"偵察レポート(X100,Y100)",
						"成功",
						$"能力{i + 1}で偵察してみた。",
						new PositionIndex(100, 100),
						true,
						new[] { new ParameterIndexedValue(ParameterCode.Wood, 2000), new ParameterIndexedValue(ParameterCode.Stone, 3100) },
						new[] { new Soldier(1, 1000) },
						new[] { new Soldier(1, 2500), new Soldier(2, 10000) },
						new[] { user },
						new[] { valiant },
						new[] { new BuildingOutline(1, 1, 1), new BuildingOutline(9, 2, 3) },
						new[] { gain },
						ScoutAbilityExtensions.GetAbility(i + 1),
						user.ToOutline());
				}
			}
			{
				// Two field-boss reports at the same spot: the first draws 0 to 4 rewards and a
				// boss built with false, the second draws 5 to 14 rewards and a boss built with
				// true.
				var position = new PositionIndex(100, 100);
				CreateReportFieldBoss(
					"ボスに攻撃", "引き分け",
					"勇者さんはモンスターさんを攻撃した。",
					position,
					false,
					new[] { new ParameterIndexedValue(ParameterCode.Energy, 2039) },
					_masters.CreateRewards(_random.Next(5), _random, false).ToArray(),
					new[] { userMock.CreateHeroOutline(repository.User.Item.Id) },
					_masters.CreateBoss(position, false, _random, false).FieldBoss);
				CreateReportFieldBoss(
					"ボスにトドメ", "勝利",
					"勇者さんはモンスターさんにトドメを刺した。",
					position,
					true,
					new[] { new ParameterIndexedValue(ParameterCode.Energy, 2039) },
					_masters.CreateRewards(_random.Next(10) + 5, _random, false).ToArray(),
					new[] { userMock.CreateHeroOutline(repository.User.Item.Id) },
					_masters.CreateBoss(position, true, _random, false).FieldBoss);
			}
			// Four ranking-event reports; see CreateReportEvents.
			CreateReportEvents();
			// One sealing report for each side, both built from the same hero and the current
			// user's outline.
			CreateReportOpponentValiantSealed(
				"英雄封印",
				"英雄を封印しました",
				"(Abc)敵の名前の英雄さんを封印しました。",
				repository.User.Item.ToOutline(),
				valiant);
			CreateReportOwnValiantSealed(
				"英雄封印",
				"英雄が封印されました",
				"[英雄名]が(Abc)敵の名前に封印されました。",
				repository.User.Item.ToOutline(),
				valiant);
			{
				// The current user is the sender of every sent mail below.
				var sendUser = repository.User.Item;
				var userOutline = user.ToOutline();
				var guest = userMock.CreateUser(3200, 3200, 1, "CCレモンパイ");
				// Received mails are created from the newest-titled reply down to mail 1, so
				// lower-numbered titles get higher report ids.
				CreateReportMail(
					$"Re.{user.Name}さんからの返信メール",
					"しょうがないにゃあ・・・",
					"ゴールド、少しだけプレゼントしちゃいます！",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール7",
					"課金してしまいました！",
					"課金パワーすごいです(*'ω'*)",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール6",
					"＞＜",
					"そもそも兵士が作れませんでした＞＜",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール5",
					"なるほど",
					"資源地に出兵して資源を増やせるんですね。やってみます！",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール4",
					"大変なことに・・・",
					"施設作りすぎて資源が足りなくなって何もできません；；",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール3",
					"ありがとうございます！",
					"言われた通り全種類作ってみました！\n賑やかになってくると楽しいですね^^",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール2",
					"質問です",
					"施設なんですけどどれから作るのがいいですか？",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				CreateReportMail(
					$"{user.Name}さんからのメール1",
					"こんにちは^^",
					"さっき始めたばかりの初心者です。\nお隣同士仲良くやりましょうね^^",
					userOutline,
					default,
					ReportboxType.ReceivedMail);
				// Materialized once so every sent mail below shares the same ten recipient objects
				// instead of re-running the iterator.
				var users = GetReceiveUsers(userMock).ToArray();
				// Each sent mail takes one recipient fewer, from all ten down to two, through Take
				// on the shared array.
				CreateReportMail(
					$"10人にメール送るよー",
					"そういえば",
					"健康診断に行ったらヤバイものが見つかると思ってる",
					sendUser.ToOutline(),
					users.Take(10),
					ReportboxType.SentMail);
				CreateReportMail(
					$"9人にメール送るよー",
					"そういえば",
					"妖怪ウォッチバスターズめちゃ楽しみ！",
					sendUser.ToOutline(),
					users.Take(9),
					ReportboxType.SentMail);
				CreateReportMail(
					$"8人にメール送るよー",
					"そういえば",
					"もうソシャゲに課金するのやめようと思ってるんだ・・・",
					sendUser.ToOutline(),
					users.Take(8),
					ReportboxType.SentMail);
				CreateReportMail(
					$"7人にメール送るよー",
					"そういえば",
					"3Fから乗ってきた人の谷間すごかった",
					sendUser.ToOutline(),
					users.Take(7),
					ReportboxType.SentMail);
				CreateReportMail(
					$"6人にメール送るよー",
					"そういえば",
					"一番好きな薔薇様は誰ですか？ボクはロサギガンティア(*'ω'*)",
					sendUser.ToOutline(),
					users.Take(6),
					ReportboxType.SentMail);
				CreateReportMail(
					$"5人にメール送るよー",
					"そういえば",
					"そろそろ車の免許取ろうと思うんだけどどう思う？",
					sendUser.ToOutline(),
					users.Take(5),
					ReportboxType.SentMail);
				CreateReportMail(
					$"4人にメール送るよー",
					"そういえば",
					"今日うちの子のうんちゆるかった",
					sendUser.ToOutline(),
					users.Take(4),
					ReportboxType.SentMail);
				CreateReportMail(
					$"3人にメール送るよー",
					"そういえば",
					"テレホタイムの頃はUOやってたよね！",
					sendUser.ToOutline(),
					users.Take(3),
					ReportboxType.SentMail);
				CreateReportMail(
					$"2人にメール送るよー",
					"そういえば",
					"ダイヤルQ2って今でもあるのかな？",
					sendUser.ToOutline(),
					users.Take(2),
					ReportboxType.SentMail);
				// A sent reply whose single recipient is the sample user.
				CreateReportMail(
					$"Re.{user.Name}さんからのメール1",
					"こんにちは",
					"がんばってください^^",
					sendUser.ToOutline(),
					new[] { user.ToOutline() },
					ReportboxType.SentMail);
				// ElementAt(1) requires the alliance manager to already hold at least two
				// alliances, otherwise it throws ArgumentOutOfRangeException.
				CreateReportInvitationMail(
					$"{user.Name}さんからの同盟勧誘メッセージ",
					"おめでとうございます！",
					"貴方は１千万人の中から選ばれました！今すぐ加入してください！！",
					userOutline,
					_allianceManager.List.ElementAt(1).Outline);
				// The page button points the general report at the page keyed "Others".
				CreateReportGeneral(
					"運営からのメッセージ",
					"めんごめんご",
					"その他ページに飛ばしちゃうぞー",
					new DocumentItemPageButton("Others", "その他"));
			}
		}

		/// <summary>
		/// Creates four event reports, with the index 0 to 3 passed on to the progress builder.
		/// </summary>
		void CreateReportEvents()
		{
			foreach (var i in Enumerable.Range(0, 4))
			{
				CreateReportEvent(i);
			}
		}
		/// <summary>
		/// Event ids start at 1, so the four constructor events get ids 1 to 4.
		/// </summary>
		int _eventId = 1;
		void CreateReportEvent(int index)
		{
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			var elapsedTime = _random.Next(48, 72);
			var currentTime = _random.Next(1, 48);
			// elapsedTime is 48 to 71 hours and currentTime is 1 to 47, so the end always lies in
			// the past. For example, 60 and 20 give a start 60 hours ago and an end 40 hours ago.
			var started = DateTime.Now.AddHours(-elapsedTime);
			var ended = started.AddHours(currentTime);
			var eventId = _eventId++;
			// The event id is passed three times, once for each of the first three identifier
			// arguments.
			var eventOutline = new RankingEventOutline(
				eventId, eventId, eventId,
				EventCategory.Solo, null, RankingEventStartType.Immediate,
				1,
				"",
				"ウルトラバイオレットリーグ",
				"１人で参加するソロのイベントです。\r\n指定されたアクションを行いポイントを獲得して、\r\nランキングを競います。",
				started,
				ended,
				new RankingEventRankRecordPoint(_random.Next(999_999)),
				_random.Next(999_999),
				new long[] { 1_000, 10_000, 100_000 },
				Event.EventManager.CreateEventProgress(index, _masters, _random));
			// The congratulation text is appended only when the outline's MyRank value is 1,000 or
			// less.
			var report = new ReportRankingEvent(reportId, _repository.User.Item.Id,
				"魔石採集イベントレポート",
				"終了",
				"魔石採集イベントが終了しました。" + (eventOutline.MyRank.Value <= 1_000 ? "上位入賞おめでとうございます！" : ""),
				_random.Next(1, 6),
				DateTime.Now,
				false, false, false,
				eventOutline
				);
			Add(report);
		}
		/// <summary>
		/// Builds two attack reports at one random spot and two city defense reports, each pair
		/// showing the user's troops and hero being worn down across two stages against an opponent
		/// with no soldier or hero data.
		/// </summary>
		void CreateReportBattleDemolition(SyncRepository repository, ValiantOutline valiant, User opponentUser)
		{
			var opponentLayer = new BattleReport(
				false,
				opponentUser.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, new PositionIndex(_random.Next(1_000), _random.Next(1_000))),
				default,
				default,
				10000
			);
			// First stage: half of the soldiers are still standing and the hero's life values are
			// 100, 100, 50.
			var defenseLayer1 = new BattleReport(
				true,
				repository.User.Item.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, (PositionIndex)repository.CityPosition.Item),
				new BattleReportSoldiersItem(1000, 500, 500, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 100, 50), 2000),
				1000
			);
			// Second stage: no soldiers are left and the hero's remaining life value is 0.
			var defenseLayer2 = new BattleReport(
				true,
				repository.User.Item.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, (PositionIndex)repository.CityPosition.Item),
				new BattleReportSoldiersItem(1000, 0, 1000, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 50, 0), 2000),
				1000
			);
			{
				// Coordinates come from Next(1_000), so 0 to 999, a wider range than the
				// constructor's 0 to 499.
				var position = new PositionIndex(_random.Next(1_000), _random.Next(1_000));
				CreateReportBattle(
					$"戦闘レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前を攻撃しました。",
					position,
					true,
					default,
					default,
					defenseLayer1,
					opponentLayer);
				CreateReportBattle(
					$"戦闘レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前を攻撃しました。",
					position,
					true,
					default,
					default,
					defenseLayer2,
					opponentLayer);
			}
			// The opponent side for the defense pair, flagged true, while the user's defense
			// layers below are flagged false.
			var opponentLayer2 = new BattleReport(
				true,
				opponentUser.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, new PositionIndex(_random.Next(1_000), _random.Next(1_000))),
				default,
				default,
				10000
			);
			var defenseLayer1_2 = new BattleReport(
				false,
				repository.User.Item.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, (PositionIndex)repository.CityPosition.Item),
				new BattleReportSoldiersItem(1000, 500, 500, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 80, 30), 2000),
				1000
			);
			var defenseLayer2_2 = new BattleReport(
				false,
				repository.User.Item.ToOutline(),
				default,
				new GlobalPosition(_repository.World.Item.Id, (PositionIndex)repository.CityPosition.Item),
				new BattleReportSoldiersItem(1000, 0, 1000, default, default),
				new BattleReportValiantItem(valiant, new BattleLifeInfo(100, 30, 0), 2000),
				1000
			);
			{
				// Kept uncast so its X and Y can go into the title, then cast when passed as the
				// report position.
				var position = repository.CityPosition.Item;
				CreateReportBattle(
					$"防衛レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前から本拠地に攻撃を受けました。",
					(PositionIndex)position,
					true,
					default,
					default,
					defenseLayer1_2,
					opponentLayer2);
				CreateReportBattle(
					$"防衛レポート(X{position.X},Y{position.Y})",
					"敗北",
					"(Abc)敵の名前から本拠地に攻撃を受けました。",
					(PositionIndex)position,
					true,
					default,
					default,
					defenseLayer2_2,
					opponentLayer2
					);
			}
		}
		/// <summary>
		/// Returns the same report it was given so the helpers can add and return it in one
		/// expression.
		/// </summary>
		public Report Add(Report report)
		{
			_list.Add(report);
			return report;
		}
		public Report CreateReportBattle(
			string title,
			string subTitle,
			string body,
			PositionIndex position,
			bool isVictory,
			IEnumerable<ParameterIndexedValue> resources,
			IEnumerable<RewardPlan> items,
			BattleReport own,
			BattleReport opponent)
		{
			// Post-increment means the report takes the current counter value and the next report
			// gets one more.
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			// Null resources or items stay null through the null-conditional ToArray, so the
			// report holds null rather than empty arrays.
			return Add(new ReportBattle(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, default, default, default, new GlobalPosition(_repository.World.Item.Id, position), isVictory, resources?.ToArray(), items?.ToArray(), own, opponent, default));
		}
		public Report CreateReportCollection(
			string title,
			string subTitle,
			string body,
			PositionIndex position,
			IEnumerable<ParameterIndexedValue> resources,
			IEnumerable<RewardPlan> items)
		{
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			return Add(new ReportCollection(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, default, default, default, new GlobalPosition(_repository.World.Item.Id, position), resources?.ToArray(), items?.ToArray()));
		}
		public Report CreateReportFieldBoss(
			string title,
			string subTitle,
			string body,
			PositionIndex position,
			bool isVictory,
			IEnumerable<ParameterIndexedValue> resources,
			IEnumerable<RewardPlan> items,
			IEnumerable<ValiantOutline> valiants,
			FieldBoss opponent)
		{
			// A defeated boss (life 0 or less) gets a maximum life of 1000 on the report; a living
			// boss gets null.
			var opponentMaxLife = opponent.Life <= 0 ? (int?)1000 : null;
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			// Each hero's figure is its id times 120, so hero id 3 gives 360. The projection is
			// deferred and only runs at the ToArray below.
			var valiantItems = valiants?.Select(x => new BattleReportValiantItem(x, default, x.Id * 120));
			return Add(new ReportFieldBoss(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, default, default, default, new GlobalPosition(_repository.World.Item.Id, position), isVictory, resources?.ToArray(), items?.ToArray(), opponentMaxLife, valiantItems?.ToArray(), opponent, default));
		}
		public Report CreateReportScout(
			string title,
			string subTitle,
			string body,
			PositionIndex position,
			bool isSuccess,
			IEnumerable<ParameterIndexedValue> resources,
			IEnumerable<Soldier> soldiers,
			IEnumerable<Soldier> reinforceSoldiers,
			IEnumerable<User> reinforceUsers,
			IEnumerable<ValiantOutline> valiants,
			IEnumerable<BuildingOutline> buildings,
			IEnumerable<AbilityIndexedValue> boostAbilities,
			ScoutAbility scoutAbility,
			UserOutline user)
		{
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			// Every sequence is copied with ToArray, and a null sequence stays null.
			return Add(new ReportScout(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, default, default, default, new GlobalPosition(
				_repository.World.Item.Id, position), isSuccess, resources?.ToArray(), soldiers?.ToArray(), reinforceSoldiers?.ToArray(), reinforceUsers?.ToArray(), default, valiants?.ToArray(), default, buildings?.ToArray(), boostAbilities?.ToArray(), scoutAbility, user));
		}
		public Report CreateReportMail(
			string title,
			string subTitle,
			string body,
			UserOutline sentUser,
			IEnumerable<UserOutline> receiveUsers,
			ReportboxType type = ReportboxType.ReceivedMail)
		{
			// Only sent mail is flagged for stacking; received mail is not.
			var stacking = type == ReportboxType.SentMail;
			// The mailbox type becomes part of the id, so the same number scheme spans received
			// and sent mail.
			var reportId = new ReportId(type, _reportId++);
			return Add(new ReportMail(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, stacking, default, default, sentUser, receiveUsers?.ToArray(), default));
		}
		public Report CreateReportInvitationMail(
			string title,
			string subTitle,
			string body,
			UserOutline sentUser,
			AllianceOutline alliance)
		{
			// Invitations always go into the received-mail box, whatever the caller wants.
			var reportId = new ReportId(ReportboxType.ReceivedMail, _reportId++);
			return Add(new ReportInvitationMail(reportId, _repository.User.Item.Id, title, subTitle, body, default, DateTime.Now, false, false, false, sentUser, alliance, default));
		}
		public Report CreateReportOpponentValiantSealed(
			string title,
			string subTitle,
			string body,
			UserOutline user,
			ValiantOutline valiant)
		{
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			// The fixed figure 999 is passed on every opponent-sealed report.
			return Add(new ReportOpponentValiantSealed(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, false, false, false, 999, user, default, valiant));
		}
		public Report CreateReportOwnValiantSealed(
			string title,
			string subTitle,
			string body,
			UserOutline user,
			ValiantOutline valiant)
		{
			var reportId = new ReportId(ReportboxType.Report, _reportId++);
			// Every own-hero sealing report carries the same friendship point values 1, 200 and
			// 100.
			var sealedPoint = new SealedFriendshipPointInfo(1, 200, 100);
			return Add(new ReportOwnValiantSealed(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, false, false, false, sealedPoint, valiant, default, user, default, default, default));
		}
		public Report CreateReportGeneral(
			string title,
			string subTitle,
			string body,
			DocumentItemPageButton pageButton)
		{
			var reportId = CreateReportId(ReportboxType.Report);
			return Add(new ReportGeneral(reportId, _repository.User.Item.Id, title, subTitle, body, 1, DateTime.Now, false, false, false, pageButton));
		}
		/// <summary>
		/// Same id scheme as the inline constructions above, sharing the one counter.
		/// </summary>
		ReportId CreateReportId(ReportboxType type)
			=> new ReportId(type, _reportId++);

		/// <summary>
		/// An unknown id is ignored rather than raising an error.
		/// </summary>
		public void Delete(int id)
		{
			var report = Get(id);
			if (report != null) _list.Remove(report);
		}
		/// <summary>
		/// Unknown ids are ignored; protected reports are what GetReportOutlines returns when no
		/// type is given.
		/// </summary>
		public void Protect(int id, bool isProtect)
		{
			var report = Get(id);
			if (report == null) return;
			report.IsProtected = isProtect;
		}
		/// <summary>
		/// Only sets the flag to true; nothing here clears it again.
		/// </summary>
		public void Read(int id)
		{
			var report = Get(id);
			if (report == null) return;
			report.IsRead = true;
		}
		/// <summary>
		/// Unknown ids are ignored, so a reply to a deleted report changes nothing.
		/// </summary>
		public void Replied(int id)
		{
			var report = Get(id);
			if (report == null) return;
			report.IsReplied = true;
		}
		/// <summary>
		/// Matches on the number only, ignoring the mailbox type, which works because the shared
		/// counter never hands out a number twice.
		/// </summary>
		Report Get(int id) => _list.FirstOrDefault(x => x.ReportId.Id == id);
		/// <summary>
		/// Returns null, not an empty sequence, when there are no reports. Otherwise it is an array
		/// snapshot holding the same report objects.
		/// </summary>
		public IEnumerable<Report> GetReports()
			=> _list.Count <= 0 ? default : _list.Select(x => x).ToArray();
		/// <summary>
		/// Also null when empty. With a type it filters by mailbox; with null it returns only
		/// reports whose IsProtected is set and true.
		/// </summary>
		public IEnumerable<ReportOutline> GetReportOutlines(ReportboxType? type)
			=> _list.Count <= 0 ? default :
			type != null ? _list.Where(x => x.ReportId.Type == type.Value).ToOutlines() : _list.Where(x => x.IsProtected != null && x.IsProtected.Value).ToOutlines();
		/// <summary>
		/// Each id is applied through Read(int), so ids that are not found are skipped; a null
		/// array throws when the loop starts.
		/// </summary>
		public void Read(ReportId[] reportIds)
		{
			foreach (var reportId in reportIds)
				Read(reportId.Id);
		}

		/// <summary>
		/// Applies the same protect flag to every listed id, skipping any that are not found.
		/// </summary>
		public void Protect(ReportId[] reportIds, bool isProtect)
		{
			foreach (var reportId in reportIds)
				Protect(reportId.Id, isProtect);
		}
	}
}
