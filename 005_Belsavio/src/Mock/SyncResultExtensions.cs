/*
 * Applies reward plans and quantity deltas to a SyncDifferenceBuffer, and builds random reward
 * plans and field objects from a MasterRepository for mock use. Receive groups plans by type and
 * sends each group down an Update or Add chain. Each chain reads the current item from
 * syncDiff.Repository, computes the new value, and records it with Update, Add or Remove under a
 * SyncRepositoryProperties key. Stackable items such as consumables, enhancers, materials,
 * treasure boxes and soldiers are removed once their summed quantity reaches zero or below.
 * Soldier changes always end by recomputing the food resource's hourly decrement. The reward
 * generators pick masters with EnumerableEx.Choose and a caller-supplied Random, so passing a
 * seeded Random repeats the same results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.DataModels.Mock;
using GeneratedCommon;
using GeneratedCommon.Dependency;


namespace Belsavio.Mock
{
	/// <summary>
	/// 各従属クラスのイベントハンドラ内で使用可能な拡張メソッド群
	/// </summary>
	internal static class SyncResultExtensions
	{
		#region RecoverableValueSet / ParameterIndexedValue

		/// <summary>
		/// 従属の順位・ポイントへの加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="code">パラメータコード</param>
		/// <param name="addedPoint">順位・ポイント量</param>
		public static void AddPoint(this SyncDifferenceBuffer syncDiff, ParameterCode code, long addedPoint)
		{
			// The point item is changed in place and then recorded as an update, so the repository
			// item and the diff carry the same new total.
			var point = syncDiff.Repository.Current.GetPointItem(code);
			point.Value += addedPoint;
			syncDiff.Update(SyncRepositoryProperties.Points, point);
		}

		/// <summary>
		/// リワードプランの付与処理を行う
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="rewards">付与するリワードプランのリスト</param>
		internal static void Receive(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlan> rewards)
		{
			// EmptyIfNull lets a null reward list do nothing. Grouping by Discriminator lets each
			// handler take the whole batch of one type, and Cast assumes each plan's runtime class
			// matches its discriminator.
			var lists = rewards.EmptyIfNull().GroupBy(x => x.Discriminator);
			foreach (var list in lists)
			{
				switch (list.Key)
				{
					case RewardPlanType.Consumable:
						syncDiff.UpdateConsumables(list.Cast<RewardPlanConsumable>());
						break;
					case RewardPlanType.Equipment:
						syncDiff.UpdateEquipments(list.Cast<RewardPlanEquipment>());
						break;
					case RewardPlanType.Resource:
						syncDiff.UpdateResourcesOrPoints(list.Cast<RewardPlanResource>());
						break;
					case RewardPlanType.Enhancer:
						syncDiff.UpdateEnhancers(list.Cast<RewardPlanEnhancer>());
						break;
					case RewardPlanType.Material:
						syncDiff.UpdateMaterials(list.Cast<RewardPlanMaterial>());
						break;
					case RewardPlanType.Exp:
						syncDiff.AddValiantExp(list.Cast<RewardPlanExp>());
						break;
					case RewardPlanType.FriendshipPoint:
						syncDiff.AddValiantFriendshipPoint(list.Cast<RewardPlanFriendshipPoint>());
						break;
					case RewardPlanType.TreasureBox:
						syncDiff.UpdateTreasureBoxes(list.Cast<RewardPlanTreasureBox>());
						break;
					// These two plan types are accepted but change nothing in the buffer.
					case RewardPlanType.AllianceGift:
					case RewardPlanType.UserIcon:
						break;
					// Any other discriminator value throws, so adding a new RewardPlanType needs a
					// case here.
					default:
						throw new NotImplementedException(list.Key.ToString());
				}
			}
		}

		/// <summary>
		/// 従属ヴァリアントの経験値への加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="rewards">リワード情報</param>
		static void AddValiantExp(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanExp> rewards)
		{
			// Exp plans carry no valiant id, so they all go to the current hero. If no hero is
			// set, the whole batch is dropped.
			var hero = syncDiff.Repository.ValiantRepository.Hero;
			if (hero.Item == null)
				return;
			foreach (var reward in rewards)
				syncDiff.AddValiantExp(hero.Item.Id, reward.Quantity);
		}

		/// <summary>
		/// 従属ヴァリアントの経験値への加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="valiantId">ヴァリアントID</param>
		/// <param name="addedExp">経験値</param>
		internal static void AddValiantExp(this SyncDifferenceBuffer syncDiff, int valiantId, long addedExp)
		{
			// Works out how far the new exp is allowed to go from the valiant's level parameters
			// before changing Info.Exp.
			var valiant = syncDiff.Repository.Valiants.GetItem(valiantId);
			var sourceParam = valiant.CreateLevelParameter();
			// Gains are capped at the exp still needed for max level. For example, adding 500 with
			// 300 left to max adds 300.
			var diff = Math.Min(addedExp, sourceParam.GetExpToMax());
			// The exp left until the next level is read before Exp changes, so the comparison
			// below uses the old level's threshold.
			var border = sourceParam.GetExpToNext();

			valiant.Info.Exp += diff;
			// 現在の経験値量がNextExpを跨いだらAbilityが変わるので
			if (diff >= border)
				valiant.InvalidateAbilities(); // キャッシュをクリアする（再計算されたAbilityが取得される）

			// The valiant is always recorded as updated, even when diff is 0 at max level.
			syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
		}

		/// <summary>
		/// 従属ヴァリアントの友好度命力への加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="rewards">リワード情報</param>
		static void AddValiantFriendshipPoint(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanFriendshipPoint> rewards)
		{
			// Works like the exp version: every friendship plan goes to the current hero, and
			// nothing happens when there is none.
			var hero = syncDiff.Repository.ValiantRepository.Hero;
			if (hero.Item == null)
				return;
			foreach (var reward in rewards)
				syncDiff.AddValiantFriendshipPoint(hero.Item.Id, reward.Quantity);
		}

		/// <summary>
		/// 従属ヴァリアントの友好度命力への加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="valiantId">ヴァリアントID</param>
		/// <param name="addedPoint">友好度命力</param>
		static void AddValiantFriendshipPoint(this SyncDifferenceBuffer syncDiff, int valiantId, long addedPoint)
		{
			var valiant = syncDiff.Repository.Valiants.GetItem(valiantId);
			var templateId = valiant.Info.TemplateId;
			// Only the entry whose Id equals the valiant's TemplateId is increased. First throws
			// if no such entry exists.
			valiant.FriendshipPoints.First(fp => fp.Id == templateId).Point += addedPoint;
			syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
		}

		/// <summary>
		/// 従属ヴァリアントのリソースへの加算
		/// </summary>
		/// <param name="syncDiff">差分管理用のリポジトリ</param>
		/// <param name="valiantId">ヴァリアントID</param>
		/// <param name="code">追加したいリソースのパラメータコード</param>
		/// <param name="added">増える量</param>
		internal static void AddValiantCurrent(this SyncDifferenceBuffer syncDiff, int valiantId, ParameterCode code, long added)
		{
			// Chooses the handler by parameter code. Codes other than these four leave the buffer
			// untouched.
			if (code == ParameterCode.Exp)
			{
				syncDiff.AddValiantExp(valiantId, added);
			}
			else if (code == ParameterCode.Energy)
			{
				var valiant = syncDiff.Repository.Valiants.GetItem(valiantId);
				var energy = valiant.Energy;
				var recoverableDiff = valiant.GetRecoverableValue(code);
				// Energy is set to current plus added with no upper cap, unlike Life below.
				recoverableDiff.Value = energy.Current + added;
				syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
			}
			else if (code == ParameterCode.FriendshipPoint)
			{
				syncDiff.AddValiantFriendshipPoint(valiantId, added);
			}
			else if (code == ParameterCode.Life)
			{
				var valiant = syncDiff.Repository.Valiants.GetItem(valiantId);
				var life = valiant.Life;
				var value = valiant.GetRecoverableValue(code);
				// Life is capped at Capacity. For example, capacity 100, current 80 and added 50
				// gives 100.
				value.Value = Math.Min(life.Capacity, life.Current + added);
				// Refilling life can bring a dead hero back, so hero status is checked again
				// before the valiant is recorded.
				syncDiff.UpdateValiantHeroStatus();
				syncDiff.Update(SyncRepositoryProperties.Valiants, valiant);
			}
		}

		#endregion

		#region Consumable

		static void UpdateConsumables(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanConsumable> rewards)
		{
			// Turns each plan into a Consumable before the shared quantity-merging path.
			var consumables = rewards.Select(x => x.GetConsumable()).ToArray();
			syncDiff.UpdateConsumables(consumables);
		}

		internal static void UpdateConsumables(this SyncDifferenceBuffer syncDiff, IEnumerable<Consumable> consumables)
		{
			foreach (var consumable in consumables)
				syncDiff.UpdateConsumables(consumable);
		}

		internal static void UpdateConsumables(this SyncDifferenceBuffer syncDiff, Consumable i)
		{
			// A consumable the player lacks yet is looked up as null, and the delta becomes the
			// new quantity.
			var consumable = syncDiff.Repository.Consumables.GetItem(i.MasterId);
			long value = consumable != null ? consumable.Quantity + i.Quantity : i.Quantity;

			// A non-positive total removes the entry. For example, owning 3 and applying -3 gives
			// 0, which removes it.
			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.Consumables, new Consumable(i.MasterId, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.Consumables, new Consumable(i.MasterId, value));
		}
		#endregion

		#region Equipment

		static void UpdateEquipments(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanEquipment> rewards)
		{
			var repository = syncDiff.Repository;
			var currentEquipments = repository.Equipments.Items;
			// New equipment ids are handed out as maxId+1, maxId+2, and so on, with the
			// pre-increment inside the lambda. maxId is the default id when the player has no equipment.
			var maxId = currentEquipments.Select(x => x.Id).DefaultIfEmpty().Max();
			var equipments = rewards.Select(x => x.GetEquipment(++maxId)).ToArray();

			// ToArray above runs the id lambda exactly once, so ids stay fixed. For example,
			// existing ids 4 and 9 give new ids 10 and 11.
			syncDiff.AddEquipments(equipments);
		}

		/// <summary>
		/// Equipments are always added as new instances and never merged by quantity.
		/// </summary>
		internal static void AddEquipments(this SyncDifferenceBuffer syncDiff, IEnumerable<Equipment> equipments)
		{
			foreach (var equipment in equipments)
				syncDiff.AddEquipment(equipment);
		}

		internal static void AddEquipment(this SyncDifferenceBuffer syncDiff, Equipment equipment)
		{
			syncDiff.Add(SyncRepositoryProperties.Equipments, equipment);
		}

		internal static void UpdateEquipment(this SyncDifferenceBuffer syncDiff, Equipment equipment)
		{
			syncDiff.Update(SyncRepositoryProperties.Equipments, equipment);
		}

		internal static void RemoveEquipment(this SyncDifferenceBuffer syncDiff, Equipment equipment)
		{
			syncDiff.Remove(SyncRepositoryProperties.Equipments, equipment);
		}
		#endregion
		
		#region Resource

		static void UpdateResourcesOrPoints(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanResource> rewards)
		{
			var current = syncDiff.Repository.Current;
			// Merge combines the resource values from all plans before they are split by type.
			// Codes that are neither Increment nor Point are ignored.
			var resources = rewards.Select(x => x.GetResource()).Merge().ToArray();
			foreach (var i in resources)
			{
				if (i.Code.Type == ParameterType.Increment)
                	syncDiff.UpdateResources(i);
				else if (i.Code.Type == ParameterType.Point)
                	syncDiff.UpdatePoints(i);
            }

        }

        internal static void UpdateResources(this SyncDifferenceBuffer syncDiff, ParameterIndexedValue i)
		{
			var current = syncDiff.Repository.Current;
			// The new amount is the current increment plus the delta. The whole resource set is
			// then written back as one update.
			var value = current.GetCurrentIncrement(i.Code);
			var recoverableValueSet = current.GetResources(i.Code);
			// First throws if the set has no entry for this code.
			var resource = recoverableValueSet.Items.First(x => x.Code == i.Code);
			resource.Value = value + i.Value;
			syncDiff.Update(SyncRepositoryProperties.Resources, recoverableValueSet);
		}

		static void UpdatePoints(this SyncDifferenceBuffer syncDiff, ParameterIndexedValue i)
		{
			var current = syncDiff.Repository.Current;
			// Points are added in place to the existing item, the same way AddPoint does it.
			var item = current.GetPointItem(i.Code);
			item.Value += i.Value;
			syncDiff.Update(SyncRepositoryProperties.Points, item);
		}
		#endregion

		#region Enhancer

		static void UpdateEnhancers(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanEnhancer> rewards)
		{
			var enhancers = rewards.Select(x => x.GetEnhancer()).ToArray();
			syncDiff.UpdateEnhancers(enhancers);
		}

		internal static void UpdateEnhancers(this SyncDifferenceBuffer syncDiff, IEnumerable<Enhancer> enchancers)
		{
			foreach (var enhancer in enchancers)
				syncDiff.UpdateEnhancers(enhancer);
		}

		internal static void UpdateEnhancers(this SyncDifferenceBuffer syncDiff, Enhancer enchancer)
		{
			// Enhancer stacks are keyed by Id, and a total of zero or below removes the stack.
			var origin = syncDiff.Repository.Enhancers.GetItem(enchancer.Id);
			long value = origin != null ? origin.Quantity + enchancer.Quantity : enchancer.Quantity;

			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.Enhancers, new Enhancer(enchancer.Id, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.Enhancers, new Enhancer(enchancer.Id, value));
		}
		#endregion

		#region Material

		static void UpdateMaterials(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanMaterial> rewards)
		{
			var materials = rewards.Select(x => x.GetMaterial()).ToArray();
			syncDiff.UpdateMaterials(materials);
		}

		internal static void UpdateMaterials(this SyncDifferenceBuffer syncDiff, IEnumerable<Material> materials)
		{
			foreach (var material in materials)
				syncDiff.UpdateMaterials(material);
		}

		internal static void UpdateMaterials(this SyncDifferenceBuffer syncDiff, Material m)
		{
			// Material stacks follow the same add-then-remove-at-zero rule, keyed by Id.
			var origin = syncDiff.Repository.Materials.GetItem(m.Id);
			long value = origin != null ? origin.Quantity + m.Quantity : m.Quantity;

			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.Materials, new Material(m.Id, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.Materials, new Material(m.Id, value));
		}
		#endregion

		#region TreasureBox

		static void UpdateTreasureBoxes(this SyncDifferenceBuffer syncDiff, IEnumerable<RewardPlanTreasureBox> rewards)
		{
			var treasureBoxs = rewards.Select(x => x.GetTreasureBox()).ToArray();
			syncDiff.UpdateTreasureBoxes(treasureBoxs);
		}

		static void UpdateTreasureBoxes(this SyncDifferenceBuffer syncDiff, IEnumerable<TreasureBox> treasureBoxes)
		{
			foreach (var treasureBox in treasureBoxes)
				syncDiff.UpdateTreasureBoxes(treasureBox);
		}

		internal static void UpdateTreasureBoxes(this SyncDifferenceBuffer syncDiff, TreasureBox treasureBox)
		{
			// Treasure boxes are keyed by MasterId, and non-positive totals remove the entry.
			var origin = syncDiff.Repository.TreasureBoxes.GetItem(treasureBox.MasterId);
			long value = origin != null ? origin.Quantity + treasureBox.Quantity : treasureBox.Quantity;
			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.TreasureBoxes, new TreasureBox(treasureBox.MasterId, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.TreasureBoxes, new TreasureBox(treasureBox.MasterId, value));
		}
		#endregion

		#region 食料時間あたり減少量
		/// <summary>
		/// 食料リソースの１時間あたり減少量を更新します。
		/// </summary>
		/// <param name="syncDiff"></param>
		internal static void UpdateFoodHourlyDecrement(this SyncDifferenceBuffer syncDiff)
		{
			// Overwrites the food resource's HourlyDecrement with the total hourly outgo of
			// offense soldiers, then records the whole resource set.
			var current = syncDiff.Repository.Current;
			var recoverableValueSet = current.GetResources(ParameterCode.Food);
			var resource = recoverableValueSet.Items.First(x => x.Code.ResourceType == ResourceType.Food);
			var decrement = syncDiff.Repository.OffenseSoldierRepository.GetTotalHourlyOutgo();
			resource.HourlyDecrement = decrement;
			syncDiff.Update(SyncRepositoryProperties.Resources, recoverableValueSet);
		}
		#endregion

		#region ValiantHeroStatus

		internal static void UpdateValiantHeroStatus(this SyncDifferenceBuffer syncDiff)
		{
			// Checks every ValiantHero. A dead hero whose life is full becomes Active, and its
			// recoverable Life value is set to the current life.
			var heroes = syncDiff.Repository.Valiants.Items.OfType<ValiantHero>();
			heroes = heroes.Select(v =>
			{
				if (v.StatusType == HeroStatusType.Dead &&
					v.Life.IsFull)
				{
					v.StatusType = HeroStatusType.Active;
					var value = v.GetRecoverableValue(ParameterCode.Life);
					value.Value = v.Life.Current;
				}
				return v;
			}).ToArray();

			foreach (var hero in heroes)
				syncDiff.Update<Valiant>(SyncRepositoryProperties.Valiants, hero);
		}

		#endregion

	#region ApplyWorldAbility

	internal static void UpdateWorldAbility(this SyncDifferenceBuffer syncDiff)
		{
			// Removes the world ability only when one exists and has expired at the repository's
			// time. Otherwise it is left alone.
			var worldAbility = syncDiff.Repository.WorldAbility.Item;
			if (worldAbility == null || !worldAbility.IsExpired(syncDiff.Repository.Time))
				return;
			syncDiff.Remove(SyncRepositoryProperties.WorldAbility, worldAbility);
		}

		#endregion

		#region RewardTable
		/// <summary>
		/// 報酬テーブル（リワードプランのリスト）を作成します。
		/// </summary>
		/// <param name="repository">参照テーブル</param>
		/// <param name="type">リソースタイプ</param>
		/// <param name="quantity">数量</param>
		internal static IEnumerable<RewardPlan> CreateRewards(this MasterRepository repository, RewardPlanType type, int quantity) =>
			CreateRewards(repository, type, quantity, new Random((int)DateTime.Now.Ticks));

		/// <summary>
		/// 報酬テーブル（リワードプランのリスト）を作成します。
		/// </summary>
		/// <param name="repository">参照テーブル</param>
		/// <param name="type">リソースタイプ</param>
		/// <param name="quantity">数量</param>
		/// <param name="random">乱数ジェネレーター</param>
		/// <returns></returns>
		internal static IEnumerable<RewardPlan> CreateRewards(this MasterRepository repository, RewardPlanType type, int quantity, Random random)
		{
			// Produces at most quantity plans of one type and stops at the first null from
			// CreateReward.
			for (int i = 0; i < quantity; i++)
			{
				var reward = CreateReward(repository, type, random);
				if(reward == null)
				{
					yield break;
				}
				yield return reward;
			}
		}

		/// <summary>
		/// 報酬テーブル（リワードプランのリスト）を作成します。
		/// </summary>
		/// <param name="quantity">数量</param>
		/// <param name="random">乱数ジェネレーター</param>
		/// <param name="excludeExpOrAllianceGift">経験値やアライアンスギフトが含まれなようにする</param>
		/// <returns></returns>
		internal static IEnumerable<RewardPlan> CreateRewards(this MasterRepository repository, long quantity, Random random, bool excludeExpOrAllianceGift = false)
		{
			// i only grows when a plan is yielded, so a null result is retried with a new random
			// type.
			for (int i = 0; i < quantity;)
			{
				var baseSeed = 7;
				RewardPlanType gotType;
				do
				{
					// The type is drawn as random.Next(baseSeed)+1, giving enum values 1 to 7.
					// When excluded types are drawn, they are redrawn.
					gotType = (RewardPlanType)(random.Next(baseSeed) + 1);
				} while (excludeExpOrAllianceGift && (gotType == RewardPlanType.Exp || gotType == RewardPlanType.AllianceGift));

				// Each reward needs more random draws, so the type and its contents both come from
				// the same sequence.
				var reward = CreateReward(repository, gotType, random);
				if (reward == null)
				{
					continue;
				}

				yield return reward;
				i++;
			}
		}

		static RewardPlan CreateReward(MasterRepository repository, RewardPlanType type, Random random)
		{
			RewardPlan reward = null;
			switch (type)
			{
				case RewardPlanType.Consumable:
					reward = CreateRewardPlanConsumable(repository, random);
					break;
				case RewardPlanType.Enhancer:
					reward = CreateRewardPlanEnhancer(repository, random);
					break;
				case RewardPlanType.Equipment:
					reward = CreateRewardPlanEquipment(repository, random);
					break;
				case RewardPlanType.Exp:
					reward = CreateRewardPlanExp(random);
					break;
				case RewardPlanType.Material:
					reward = CreateRewardPlanMaterial(repository, random);
					break;
				case RewardPlanType.Resource:
					reward = CreateRewardPlanResource(random);
					break;
				case RewardPlanType.TreasureBox:
					reward = CreateRewardPlanTreasureBox(repository, random);
					break;
				case RewardPlanType.AllianceGift:
					reward = CreateRewardPlanAllianceGift(repository, random);
					break;
				case RewardPlanType.UserIcon:
					reward = CreateRewardPlanUserIcon(repository, random);
					break;
				default:
					// A type with no generator yields null, and the callers above treat that as no
					// reward.
					return null;
			}
			// Every generated plan goes through With(repository) before it is returned.
			return reward.With(repository);
		}

		static RewardPlan CreateRewardPlanAllianceGift(MasterRepository repository, Random random)
		{
			var masters = repository.AllianceGifts;
			// Picks one alliance-gift master at random, always with quantity 1.
			var master = EnumerableEx.Choose(masters, random);
			return new RewardPlanAllianceGift(1, master.Id);
		}

		static RewardPlan CreateRewardPlanConsumable(MasterRepository repository, Random random)
		{
			// 消耗品のリワードでは数量を限定しない
			var masters = repository.Consumables;
			var master = EnumerableEx.Choose(masters, random);
			// random.Next(10)+1 gives a quantity from 1 to 10.
			return new RewardPlanConsumable(random.Next(10) + 1, master.Id);
		}

		static RewardPlan CreateRewardPlanEnhancer(MasterRepository repository, Random random)
		{
			// 強化素材のリワードでは数量を限定しない(但しグレードがあるので振れるグレードは限定する)
			var masters = repository.Enhancers;
			var master = EnumerableEx.Choose(masters, random);
			// The grade is drawn from 1 to the master's number of Grades.
			return new RewardPlanEnhancer(random.Next(10) + 1, master.Id, random.Next(master.Grades.Length) + 1);
		}

		static RewardPlan CreateRewardPlanEquipment(MasterRepository repository, Random random)
		{
			var masters = repository.Equipments;
			// Only equipment checks for empty masters. The other choosers pass their master list
			// straight to EnumerableEx.Choose.
			if (!masters.Any()) return null;
			// 装備のリワードでは数量を限定する
			var master = EnumerableEx.Choose(masters, random);
			// Equipment is always quantity 1 with the last argument 1.
			return new RewardPlanEquipment(1, master.Id, 1);
		}

		static RewardPlan CreateRewardPlanExp(Random random)
		{
			// Exp is drawn in the range 0 to 99999, so it can be zero.
			var exp = random.Next(100000);
			return new RewardPlanExp(exp);
		}

		static RewardPlan CreateRewardPlanMaterial(MasterRepository repository, Random random)
		{
			// 素材のリワードでは数量を限定しない
			var masters = repository.Materials;
			var master = EnumerableEx.Choose(masters, random);
			return new RewardPlanMaterial(random.Next(10) + 1, master.Id);
		}

		static RewardPlan CreateRewardPlanResource(Random random)
		{
			var codes = new[] {
				ParameterCode.Coin,
				ParameterCode.Food,
				ParameterCode.Stone,
				ParameterCode.Ore,
				ParameterCode.Wood,
				ParameterCode.ChargeCoin,
			};
			// リソースのリワードでは数量を敢えて限定する
			return new RewardPlanResource(random.Next(5000), codes[random.Next(5)]);
		}

		static RewardPlan CreateRewardPlanTreasureBox(MasterRepository repository, Random random)
		{
			// 宝箱のリワードでは数量を限定しない
			var masters = repository.TreasureBoxs;
			var master = EnumerableEx.Choose(masters, random);
			return new RewardPlanTreasureBox(random.Next(10) + 1, master.Id);
		}

		static RewardPlan CreateRewardPlanUserIcon(MasterRepository repository, Random random)
		{
			// 常にアイコンは1種類を報酬とする
			return new RewardPlanUserIcon(1, new Icon(1, 1, "アイコン", false));
		}

		#endregion

		#region Soldier
		internal static void UpdateSoldiers(this SyncDifferenceBuffer syncDiff, IEnumerable<Soldier> soldiers)
		{
			foreach (var soldier in soldiers)
				syncDiff.UpdateSoldiers(soldier);
		}

		internal static void UpdateSoldiers(this SyncDifferenceBuffer syncDiff, Soldier soldier)
		{
			// Soldier stacks are keyed by MasterId, and a non-positive total removes the stack.
			var origin = syncDiff.Repository.Soldiers.GetItem(soldier.MasterId);
			long value = origin != null ? origin.Quantity + soldier.Quantity : soldier.Quantity;

			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.Soldiers, new Soldier(soldier.MasterId, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.Soldiers, new Soldier(soldier.MasterId, value));
			// Food use depends on troop counts, so the hourly decrement is recomputed after every
			// single soldier change.
			syncDiff.UpdateFoodHourlyDecrement();
			return;
		}
		#endregion

		#region WoundedSoldier
		internal static void UpdateWoundedSoldiers(this SyncDifferenceBuffer syncDiff, IEnumerable<Soldier> soldiers)
		{
			foreach (var soldier in soldiers)
				syncDiff.UpdateWoundedSoldiers(soldier);
		}

		internal static void UpdateWoundedSoldiers(this SyncDifferenceBuffer syncDiff, Soldier soldier)
		{
			// Wounded soldiers live in their own collection but use the same
			// add-then-remove-at-zero rule.
			var origin = syncDiff.Repository.WoundedSoldiers.GetItem(soldier.MasterId);
			long value = origin != null ? origin.Quantity + soldier.Quantity : soldier.Quantity;

			if (value > 0)
				syncDiff.Update(SyncRepositoryProperties.WoundedSoldiers, new Soldier(soldier.MasterId, value));
			else
				syncDiff.Remove(SyncRepositoryProperties.WoundedSoldiers, new Soldier(soldier.MasterId, value));
			// The food decrement is recomputed here too, even though it only reads offense
			// soldiers.
			syncDiff.UpdateFoodHourlyDecrement();
			return;
		}

#endregion

		internal static FieldDetailFieldBoss CreateBoss(this MasterRepository repository, PositionIndex position, bool isDead, Random random, bool isUnique = false, int? bossMasterId = null)
		{
			// Next(1, 9999) excludes its upper bound, giving ids from 1 to 9998.
			var bossId = random.Next(1, 9999);
			// With bossMasterId given, that master is used. Otherwise a master is chosen from
			// those whose IsUniqueBoss (null counts as false) matches isUnique.
			var master = bossMasterId.HasValue 
				? repository.GetFieldBoss(bossMasterId) 
				: EnumerableEx.Choose(repository.FieldBosss.Where(x => (x.IsUniqueBoss ?? false) == isUnique), random);
			// A dead boss has 0 life. A live one gets MaxLife times a random fraction in [0,1),
			// truncated, so it is always below MaxLife.
			var boss = new FieldBoss(bossId, FieldBossMaster.ToIdentity(master.ObjectId, master.Level).AsInt(), 0, isDead ? 0 : (int)(master.MaxLife * random.NextDouble()), null);
			// The detail carries a time 300 seconds after now.
			return new FieldDetailFieldBoss(position, boss, DateTime.Now + TimeSpan.FromSeconds(300), null, null);
		}

		internal static FieldDetailResource CreateBossResouce(
			this MasterRepository repository,
			PositionIndex position,
			ParameterCode code,
			MasterRepository masters,
			Random random)
		{
			var current = code.Current(2000);
			// A position counts as central when it lies in a central teleport area of terrain 1.
			var isCentral = masters.GetTerrain(1).TeleportAreas.Where(x => x.IsCentral).GetAreaOrDefault(position) != null;
			var list = repository.FieldResources.Where(x => x.IsBossResource && x.ResourceType == code);
			// Central positions keep only boss resources with ImageId 103, and other positions
			// keep those without it.
			var array = list.Where(x => isCentral ? (x.ImageId == 103) : (x.ImageId != 103)).ToArray();
			// Returns null when nothing matches, so callers must handle a missing resource.
			if (!array.Any())
				return null;
			var resource = EnumerableEx.Choose(array, random);
			return new FieldDetailResource(position, FieldResourceMaster.ToIdentity(resource.ObjectId, resource.Level).AsInt(), current, null);
		}

		internal static FieldDetailResource CreateResouce(this MasterRepository repository, PositionIndex position, ParameterCode code, MasterRepository masters, Random random)
		{
			var current = code.Current(2000);
			var isCentral = masters.GetTerrain(1).TeleportAreas.Where(x => x.IsCentral).GetAreaOrDefault(position) != null;
			const int defaultThresholdLevel = 7;
			// Uses level 3 as the split for ChargeCoin and level 7 otherwise. Central positions
			// take masters at or above it, others below. For example, a level-7 Wood resource can
			// only appear centrally.
			var thresholdLevel = code == ParameterCode.ChargeCoin ? 3 : defaultThresholdLevel;
			// Unlike the boss variant, this does not check for an empty filtered list before
			// choosing.
			var resource = EnumerableEx.Choose(
				repository.FieldResources
				.Where(x => !x.IsBossResource && x.ResourceType == code &&
					(isCentral ? x.Level >= thresholdLevel : x.Level < thresholdLevel)),
				random);
			return new FieldDetailResource(position, FieldResourceMaster.ToIdentity(resource.ObjectId, resource.Level).AsInt(), current, null);
		}
	}
}
