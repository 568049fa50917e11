/*
 * Mock server handlers for rankings, achievements, shop purchases, ranking events and equipment
 * changes. Each Initialize method registers its handlers on Api, and each handler answers through
 * WithDelay or Delay so replies arrive after a delay. State-changing handlers write into a
 * SyncDifferenceBuffer, then, where a diff is returned, call ConfirmOnce and build the response
 * from it. All handlers share _random, _masters, _allianceManager, _eventManager and the
 * _equipmentId counter, so their results depend on what earlier calls did.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Canvas = UnityEngine.Canvas;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
	public partial class ApiFactory 
		: IApiFactory
	{
		//-----ランキング----- Start
		#region モック
		partial class RankingOutlineMock
		{
			/// <summary>
			/// Plain mutable fields; InitializeRankingMock sets RankingType and PeriodType through
			/// an object initializer.
			/// </summary>
			public int Id;
			public string Name;
			public RankingType RankingType;
			public PeriodType PeriodType;
		}

		/// <summary>
		/// Builds two types times two periods, so _outlines holds four entries.
		/// </summary>
		void InitializeRankingMock()
		{
			Api.RegisterGetRankingOutlinesMock(GetRankingOutlines);
			Api.RegisterGetRankingDetailMock(GetRankingDetail);
			Api.RegisterGetUserAchievementsMock(GetUserAchievements);
			Api.RegisterGetAllianceAchievementsMock(GetAllianceAchievements);
			// One outline a ranking type and period, each ranking its own users or alliances.
			_outlines = new[] { RankingType.User, RankingType.Alliance }
				.SelectMany(type => new[] { PeriodType.Total, PeriodType.Weekly }.Select(period =>
					new RankingOutlineMock(1, type == RankingType.User ? "パワーランキング" : "同盟パワーランキング") { RankingType = type, PeriodType = period }))
				.ToArray();
		}

		Task<GetRankingOutlinesResponse> GetRankingOutlines(GetRankingOutlinesRequest req)
		{
			// The client leaves the filtering by target and period to the server.
			var outlines = _outlines
				.Where(_ => (req.RankingType == null || (int)req.RankingType == (int)_.RankingType) && (req.PeriodType == null || req.PeriodType == _.PeriodType))
				.Select(_ => CreateRankingOutline(_.Id, _.Name, _.RankingType, _.PeriodType)).ToArray();
			// CreateRankingOutline is called per matching outline on each request, so every reply
			// carries freshly randomized rankings.
			return WithDelay(new GetRankingOutlinesResponse(outlines));
		}

		Task<GetRankingDetailResponse> GetRankingDetail(GetRankingDetailRequest req)
		{
			var id = req.Id % 100;
			// Unpacks the id built in CreateRankingOutline: with a type value of 2 and a period
			// value of 1, id 1 packs to 10201; 10201 / 100 % 100 gives 2 and 10201 / 10000 gives
			// 1.
			var type = (RankingType)(req.Id / 100 % 100);
			var periodType = (PeriodType)(req.Id / 10000);

			return WithDelay(new GetRankingDetailResponse(CreateDetail(type, periodType)));
		}

		RankingOutline CreateRankingOutline(int id, string name, RankingType rankingType, PeriodType periodType)
		{
			// Next(1, 5) excludes 5, so the player's target rank is 1 to 4.
			var rankings = CreateRankings(rankingType, _random.Next(1, 5)).ToArray();
			// Packs id, type and period into one number; GetRankingDetail splits it again, which
			// only works while id and type each stay below 100.
			return new RankingOutline(
				id + (int)rankingType * 100 + (int)periodType * 10000,
				name,
				(RankingTarget)rankingType,
				periodType,
				rankings);
		}

		/// <summary>
		/// An iterator, so nothing, including the random draws, runs until the caller enumerates
		/// it; the callers here use ToArray. Ranks come from array position after shuffling, not
		/// from the random values, so the values are not sorted by rank.
		/// </summary>
		IEnumerable<Ranking> CreateRankings(RankingType type, int myRank)
		{
			// [1, 2000]を生成し、400件取得
			var r = Enumerable.Range(0, 2000).OrderBy(_ => _random.Next()).Take(400).Select(_ => CreateRanking(type, _, _ + 1 == myRank)).ToArray();

			// random.Next(1, 2000)以下の場合myRankの要素を上書きする
			if (myRank <= r.Length && _random.Next(1, 2000) <= myRank) r[myRank - 1] = CreateRanking(type, myRank, true);

			// 実際に順位付けをする
			for (int i = 0; i < r.Length; i++)
				r[i].Rank = i + 1;

			// The array is fully built and ranked before the first item is yielded.
			foreach (var ranking in r)
				yield return ranking;
		}

		/// <summary>
		/// Each entry carries id + 1, so the raw ids drawn in CreateRankings show one higher.
		/// The entries take the mock's other users and alliances in turn.
		/// </summary>
		Ranking CreateRanking(RankingType type, int id, bool myRnak)
		{
			// Random 0 to 9999 formatted with group separators, so 1234 becomes "1,234" in
			// cultures using commas.
			var value = _random.Next(10000).ToString("N0");

			// The modulo spreads ids over _otherUsers and throws if that array is empty.
			var user = myRnak ? _myUser : _otherUsers[id % _otherUsers.Length];

			// Throws if the alliance list is empty, even for user rankings.
			var alliance = _allianceManager.List.ElementAt(id % _allianceManager.List.Count()).Outline;
			// Any type other than Alliance produces a user entry.
			return type != RankingType.Alliance ?
				new RankingUser(id + 1, value, user.ToOutline()) :
				new RankingAlliance(id + 1, value, alliance);
		}

		RankingDetail CreateDetail(RankingType type, PeriodType periodType)
		{
			// Weekly rankings span now to seven days later; every other period has no period and
			// is named as all-time.
			var period = periodType == PeriodType.Weekly ? new Period(DateTime.Now, DateTime.Now.AddDays(7)) : null;
			var name = "パワーランキング(" + (period == null ? "全期間" : "週間") + ")";

			// With 99999 the player is never inside the 400 entries, since CreateRankings only
			// overrides when myRank is at most the array length and raw ids stop at 1999.
			var r = _random.Next(100) < 50 ? 1 : 99999;
			var rankings = CreateRankings(type, r).ToArray();
			// Built separately from the list and dropped half the time, so the detail sometimes
			// has no own-ranking row.
			var userRanking = CreateRanking(type, r, true);
			if (_random.Next(100) < 50)
				userRanking = null;

			return new RankingDetail(name, period, userRanking, rankings);
		}
		#endregion

		#region ユーザーの実績
		Task<GetUserAchievementsResponse> GetUserAchievements(GetUserAchievementsRequest req)
		{
			// A fresh Random, independent of the shared _random.
			var rnd = new Random();
			var achievements = CreateUserProfileAchievements(rnd).Select(_ => new UserAchievement(_, null, null)).ToArray();

			return WithDelay(new GetUserAchievementsResponse(achievements));
		}
		#endregion

		#region アライアンスの実績
		Task<GetAllianceAchievementsResponse> GetAllianceAchievements(GetAllianceAchievementsRequest req)
		{
			// First throws if no alliance has the requested id.
			var alliance = _allianceManager.List.First(_ => _.Outline.Id == req.AllianceId);

			return WithDelay(new GetAllianceAchievementsResponse(alliance.CreateAllianceAchievement(_random, 9999).ToArray()));
		}
		#endregion
		//----- ランキング End

		//-----ショップ----- Start
		void InitializeShopMock()
		{
			Api.RegisterBuyShopItemMock(BuyShopItemMock);
		}

		Task<BuyShopItemResponse> BuyShopItemMock(BuyShopItemRequest arg)
		{
			// The purchase is written into this buffer's pending changes and read back through
			// ConfirmOnce in each case.
			SyncDifferenceBuffer syncDiff = GetSyncDifferenceBuffer();
			SyncRepository sync = syncDiff.Repository;

			// 汎用化
			var currencyType = (ParameterCode)arg.ParameterCode;
			// Stays null when the master lookup fails or the item type is unhandled, which leads
			// to the exception below.
			BuyShopItemResponse? res = null;

			switch (arg.ItemMasterType)
			{
				case ItemMasterType.Consumable:
					// Every case follows the same order: charge the price, grant one unit, then
					// confirm, so the diff holds both the payment and the item.
					var consumable = _masters.GetConsumable(arg.ItemMasterId);
					if (consumable != null)
					{
						UpdateParameterIndexedValue(
							currencyType,
							syncDiff,
							sync,
							consumable.Info.SellingInfo?.LoyaltyPoint,
							consumable.Info.SellingInfo?.ChargeCoin);

						// 消費アイテム配布処理
						syncDiff.UpdateConsumables(new Consumable((int)consumable.Id, 1));

						// SyncDifference取得
						var diff = syncDiff.ConfirmOnce();

						// Takes only the first entry of each diff collection.
						res = new BuyShopItemResponse()
						{
							Points = diff.Points.First(),
							Consumables = diff.Consumables.First()
						};
					}
					break;

				case ItemMasterType.Enhancer:
					var enhancer = _masters.GetEnhancer(arg.ItemMasterId);
					if (enhancer != null)
					{
						UpdateParameterIndexedValue(
							currencyType,
							syncDiff,
							sync,
							enhancer.Info.SellingInfo?.LoyaltyPoint,
							enhancer.Info.SellingInfo?.ChargeCoin);

						// エンハンサー配布処理
						syncDiff.UpdateEnhancers(new Enhancer(enhancer.Id, 1, 1));

						// SyncDifference取得
						var diff = syncDiff.ConfirmOnce();

						res = new BuyShopItemResponse()
						{
							Points = diff.Points.First(),
							Enhancers = diff.Enhancers.First()
						};
					}
					break;

				case ItemMasterType.Equipment:
					var equipment = _masters.GetEquipment(arg.ItemMasterId);
					if (equipment != null)
					{
						UpdateParameterIndexedValue(
							currencyType,
							syncDiff,
							sync,
							equipment.Info.SellingInfo?.LoyaltyPoint,
							equipment.Info.SellingInfo?.ChargeCoin);

						// 装備品配布処理
						syncDiff.AddEquipment(new Equipment(_equipmentId++, equipment.Id, 1, null, null));

						// SyncDifference取得
						var diff = syncDiff.ConfirmOnce();

						res = new BuyShopItemResponse()
						{
							Points = diff.Points.First(),
							Equipments = diff.Equipments.First()
						};
					}
					break;

				case ItemMasterType.Material:
					var material = _masters.GetMaterial(arg.ItemMasterId);
					if (material != null)
					{
						UpdateParameterIndexedValue(
							currencyType,
							syncDiff,
							sync,
							material.Info.SellingInfo?.LoyaltyPoint,
							material.Info.SellingInfo?.ChargeCoin);

						// 素材配布処理
						syncDiff.UpdateMaterials(new Material(material.Id, 1));

						// SyncDifference取得
						var diff = syncDiff.ConfirmOnce();

						res = new BuyShopItemResponse()
						{
							Points = diff.Points.First(),
							Materials = diff.Materials.First()
						};
					}
					break;

				case ItemMasterType.TreasureBox:
					var treasureBox = _masters.GetTreasureBox(arg.ItemMasterId);
					if (treasureBox != null)
					{
						UpdateParameterIndexedValue(
							currencyType,
							syncDiff,
							sync,
							treasureBox.Info.SellingInfo?.LoyaltyPoint,
							treasureBox.Info.SellingInfo?.ChargeCoin);

						// 宝箱配布処理
						syncDiff.UpdateTreasureBoxes(new TreasureBox(treasureBox.Id, 1));

						// SyncDifference取得
						var diff = syncDiff.ConfirmOnce();

						res = new BuyShopItemResponse()
						{
							Points = diff.Points.First(),
							TreasureBoxes = diff.TreasureBoxes.First()
						};
					}
					break;

				default:
					break;
			}
			// Unknown ids and unsupported item types both end here.
			if (res == null) throw new Exception("BuyShopItemMock: そんなアイテムは存在しないので買えません");

			// res is captured and read only after the delay.
			return Delay().Then(_ => res.Value);
		}

		/// <summary>
		/// Loyalty pays with loyaltyPoint; every other currency code is charged as ChargeCoin. A
		/// price of 300 adds -300 ChargeCoin. Value throws if the chosen price is null, including
		/// when SellingInfo is missing.
		/// </summary>
		void UpdateParameterIndexedValue(
			ParameterCode currencyType,
			SyncDifferenceBuffer syncDiff,
			SyncRepository sync,
			long? loyaltyPoint,
			long? price)
		{
			if (currencyType == ParameterCode.Loyalty)
			{
				// 所持しているロイヤリティポイントから商品を購入したロイヤリティポイントを差し引く
				syncDiff.AddPoint(ParameterCode.Loyalty, -loyaltyPoint.Value);
			}
			else
			{
				// アイテムを所持しているチャージコインから商品を購入したチャージコインを差し引く
				syncDiff.AddPoint(ParameterCode.ChargeCoin, -price.Value);
			}
		}
		//----- ショップ----- End

		void InitializeEventMock()
		{
			Api.RegisterGetRankingEventDetailMock(GetRankingEventDetail);
			Api.RegisterReadRankingEventProgressMock(ReadRankingEventProgress);
			Api.RegisterUpdateRankingEventsMock(UpdateRankingEvents);
			Api.RegisterGetRankingEventOutlinesMock(GetRankingEventOutlines);
		}

		Task<ReadRankingEventProgressResponse> ReadRankingEventProgress(ReadRankingEventProgressRequest arg)
		{
			// First throws for an unknown event id; Progress is cleared on the stored outline
			// itself.
			var progress = _eventManager.Outlines.First(_ => _.Id == arg.Id);
			progress.Progress = null;
			_syncDifferenceBuffer.Update(SyncRepositoryProperties.RankingEventOutlines, progress);

			var diff = _syncDifferenceBuffer.ConfirmOnce().RankingEventOutlines;
			// Returns only the confirmed entry for the requested event.
			var res = new ReadRankingEventProgressResponse(diff.First(_ => _.Item.Id == arg.Id));
			return WithDelay(res);
		}

		async Task<GetRankingEventDetailResponse> GetRankingEventDetail(GetRankingEventDetailRequest arg)
		{
			var outline = _eventManager.Outlines.First(_ => _.Id == arg.Id);
			// An event out of its period fails after the usual delay.
			if (outline.EventStatus != EventStatus.Open)
			{
				await Delay();
				// Thrown after awaiting Delay, so callers see the failure with the same delay as a
				// success.
				throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.Id + "はランキングイベントが無いものです。");
			}
			else
			{
				var detail = new GetRankingEventDetailResponse(_eventManager.GetRankingEventDetail(arg.Id));

				return await WithDelay(detail);
			}
		}

		async Task<UpdateRankingEventsResponse> UpdateRankingEvents(Null arg)
		{
			var diff = _syncDifferenceBuffer.ConfirmOnce();
			// Only the ranking event outlines go into the response, so points and resources stay out.
			var res = new UpdateRankingEventsResponse(diff.RankingEventOutlines);

			return await WithDelay(res);
		}

		async Task<GetRankingEventOutlinesResponse> GetRankingEventOutlines(Null arg)
		{
			// Every stored outline is wrapped as a SyncDifference update; the second argument is
			// always null.
			var res = new GetRankingEventOutlinesResponse(
				_eventManager.Outlines.Select(x => SyncDifference.Update(x))
				.ToArray(), null, RotationBanners);
			return await WithDelay(res);
		}

		void InitializeEquipmentMock()
		{
			// 汎用化
			Api.RegisterAddEnhancerMock(AddEnhancer);
			Api.RegisterAddEquipmentMock(AddEquipment);
			Api.RegisterRemoveEquipmentMock(RemoveEquipment);
			Api.RegisterRemoveEquipmentFromMock(RemoveEquipmentFrom);
			Api.RegisterSellEquipmentMock(SellEquipment);
		}

		Task<RemoveEquipmentFromResponse> RemoveEquipmentFrom(RemoveEquipmentFromRequest arg)
		{
			SyncDifferenceBuffer d = GetSyncDifferenceBuffer();
			var v = d.Repository.Valiants.GetItem(arg.ValiantId);
			// GetItem and GetSlot are used without checks on the request's ids.
			var s = v.GetSlot(arg.Slot);
			s.EquipmentId = null;
			// Invalidated after the slot is cleared and before the valiant goes into the buffer.
			v.InvalidateAbilities();
			d.Update(SyncRepositoryProperties.Valiants, v);
			return Delay().Then(_ => new RemoveEquipmentFromResponse());
		}

		Task<RemoveEquipmentResponse> RemoveEquipment(RemoveEquipmentRequest arg)
		{
			var d = GetSyncDifferenceBuffer();
			// ToArray forces the lazy iterator, which is where the slot is actually cleared.
			var datas = RemoveEquipment(arg, d.Repository).ToArray();
			d.UpdateRange(SyncRepositoryProperties.Valiants, datas);
			return Delay().Then(_ => new RemoveEquipmentResponse());
		}

		/// <summary>
		/// Searches only hand slots and clears the first match on the first valiant holding the
		/// equipment; if none holds it, nothing is yielded and an empty range is sent.
		/// </summary>
		static IEnumerable<Valiant> RemoveEquipment(RemoveEquipmentRequest arg, SyncRepository reposytory)
		{
			foreach (var equip in new[] { arg.EquipmentId })
			{
				var target = reposytory.Valiants.Items.FirstOrDefault(_ => _.GetSlots(BodyPart.RightHand | BodyPart.LeftHand).Any(s => s.EquipmentId == equip));
				if (target == null)
					continue;
				var slots = target.GetSlots(BodyPart.RightHand | BodyPart.LeftHand);
				var equipData = slots.FirstOrDefault(s => s.EquipmentId == equip);
				if (equipData == null)
					continue;
				equipData.EquipmentId = null;
				yield return target;
			}
		}

		Task<AddEquipmentResponse> AddEquipment(AddEquipmentRequest arg)
		{
			var syncDiff = GetSyncDifferenceBuffer();
			var valiant = AddEquipment(arg, syncDiff.Repository);
			syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
			return Delay().Then(_ => new AddEquipmentResponse());
		}

		static Valiant AddEquipment(AddEquipmentRequest arg, SyncRepository reposytory)
		{
			// First throws if the valiant does not exist.
			var valiant = reposytory.Valiants.Items.First(_ => _.Id == arg.ValiantId);
			var slot = valiant.GetSlot(arg.Slot);
			// An empty slot counts as 0, so a request with EquipmentId 0 on an empty slot leaves
			// it unchanged.
			if ((slot.EquipmentId ?? 0) == arg.EquipmentId)
				return valiant;
			var equipment = reposytory.Equipments.GetItem(arg.EquipmentId);
			// A part mismatch returns the valiant unchanged with no error, and the caller still
			// sends it as an update.
			if (slot.Part != equipment.EquipmentMaster.Part)
				return valiant;
			slot.EquipmentId = arg.EquipmentId;
			return valiant;
		}

		Task<AddEnhancerResponse> AddEnhancer(AddEnhancerRequest arg)
		{
			var syncDiff = GetSyncDifferenceBuffer();
			var equipment = AddEnhancer(arg, syncDiff.Repository.Equipments.Items, syncDiff.Repository.Valiants.Items);
			syncDiff.Update(SyncRepositoryProperties.Equipments, equipment);
			return Delay().Then(_ => new AddEnhancerResponse());
		}

		static Equipment AddEnhancer(AddEnhancerRequest arg, IEnumerable<Equipment> equipments, IEnumerable<Valiant> valiants)
		{
			var equip = equipments.First(_ => _.Id == arg.EquipmentId);
			// The indexer throws if Slot is outside the enhancer slot collection.
			equip.EnhancerSlots[arg.Slot].Id = arg.EnhancerId;
			// Every valiant is invalidated, not only the one wearing this equipment.
			foreach (var valiant in valiants)
				valiant.InvalidateAbilities();
			return equip;
		}

		void CraftEquipment(SyncDifferenceBuffer syncDiff, int equipmentRecipeMasterId, int? requiredEquipmentId, bool instantly)
		{
			var recipe = _masters.GetEquipmentRecipe(equipmentRecipeMasterId);
			// Without a required equipment id this is a new craft; with one it is an upgrade of
			// that equipment.
			var info = !requiredEquipmentId.HasValue ?
				recipe.ToCraftInfo(syncDiff.Repository) :
				recipe.ToCraftInfo(syncDiff.Repository, requiredEquipmentId.Value);

			var type = !requiredEquipmentId.HasValue ? JobType.CreateEquipment : JobType.UpgradeEquipment;

			// 素材消費と資金消費
			ConsumeCraftEquipmentCost(syncDiff, info);

			var required = info.RequiredSeconds;

			// 即時生産の場合はRubyを消費する
			if (instantly)
			{
				// Uses the full required seconds to price the instant finish before the time is
				// zeroed.
				ConsumeInstantlyCost(syncDiff, required, type);
				required = 0;
			}

			var task = JobManager.AddCraft(required, equipmentRecipeMasterId, requiredEquipmentId);
			// Not awaited; on success the crafted equipment is added and the badge is set to the
			// total count of DeliveredEquipments.
			task.Task.Then(t =>
			{
				if (!t.IsFaulted)
				{
					DeliveredEquipments.Add(CreateCraftedEquipment(syncDiff, recipe, requiredEquipmentId));
					syncDiff.Update(SyncRepositoryProperties.Badges, new Badge(BadgeType.CraftedEquipment, DeliveredEquipments.Count));
				}
			}).FireAndForget();
		}

		/// <summary>
		/// 生産物の素材消費と生産所持金の確認と消費と結果反映
		/// </summary>
		/// <param name="syncDiff">diff &amp; 各リポジトリ</param>
		/// <param name="info">生産情報</param>
		void ConsumeCraftEquipmentCost(SyncDifferenceBuffer syncDiff, CraftEquipmentInfo info)
		{
			var recipe = info.Recipe;

			// 所持している素材を生産するために必要な分消滅させて結果反映
			var materials = recipe.RequiredMaterials.Select(x =>
			{
				// Cloning keeps the recipe's own quantities intact; a required 3 becomes -3, so
				// UpdateMaterials subtracts it.
				var clone = x.Clone();
				clone.Quantity *= -1;
				return clone;
			});
			syncDiff.UpdateMaterials(materials);

			syncDiff.UpdateResources(new ParameterIndexedValue(ParameterCode.Coin, -info.Cost));
		}
	}
}
