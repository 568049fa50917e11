/*
 * Fakes server responses for a mock API: ranking lists, accelerator consumables, transformed
 * valiants, parameter and boost changes, and handlers for instant job completion, soldier creation
 * and login. The job and soldier handlers change state through the managers and the shared sync
 * difference buffer, then call Confirm to return the collected differences. Handlers await Delay
 * before replying, and several helpers draw from the shared _random, so results vary between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Mock.Alliance;
using Belsavio.DataModels.Mock;
using WelneLio;
using Belsavio.Mock.Battle;
using Belsavio.DataModels.Clients;
using Belsavio.Mock.Models;
using Belsavio.Mock.Masters;
using Belsavio.Mock.Jobs;
using GeneratedCommon.Tasks;

namespace Belsavio.Mock
{
	/// <summary>
	/// データを偽造するモックサーバ。
	/// </summary>
	public partial class ApiFactory : IApiFactory
	{
		/// <summary>
		/// Yields ten entries ranked 1 to 10, with rate strings "1.00%" to "10.00%". Entry 3 reuses
		/// the current user from the sync buffer. The others are new mock users with ids from
		/// 111001, placed in the first alliance. The alliance list must not be empty, because First
		/// and the random index both fail on an empty list.
		/// </summary>
		IEnumerable<Ranking> ReportLogin(RankingType type)
		{
			var syncDiff = this.GetSyncDifferenceBuffer();
			var allianceIds = this._allianceManager.List.Select(x => x.Id).ToArray();
			for (int i = 1; i <= 10; i++)
			{
				var name = "攻撃した" + i + "の人";
				// Next(2) returns 0 or 1, so the alliance type is 1 or 2.
				var rand = this._random.Next(2) + 1;
				var user = (i == 3 ? syncDiff.Repository.User.Item : this.UserMock
					.CreateUser(111000 + i, 1530 + i, 1, name)
					.CreateAlliance(allianceIds.First(), null, null, null, null, null, null, allianceType: rand));
				var str = i.ToString() + ".00%";
				var alliances = this._allianceManager.List.Select(x => x.ToOutline()).ToArray();

				Ranking data = type == RankingType.User ? (Ranking)new RankingUser(i, str, user.ToOutline()) : new RankingAlliance(i, str, alliances[this._random.Next(alliances.Length)]);
				yield return data;
			}
		}
		/// <summary>
		/// Keeps consumable masters whose numeric id is a multiple of 3, plus the field-resource
		/// teleporter, and builds each with the value 5.
		/// </summary>
		IEnumerable<Consumable> EnumerateAcceleratorAll()
		{
			foreach (var master in this.Masters.Consumables)
			{
				if (!((int)master.Id % 3 == 0 || master.Id == ConsumableCode.Teleporter(ConsumableCode.TeleporterType.FieldResource)))
					continue;

				var accelerator = new Consumable((int)master.Id, 5);
				yield return accelerator;
			}
		}
		/// <summary>
		/// Single throws unless exactly one valiant master matches each id.
		/// </summary>
		Valiant CreatePseudoValiant(ItemUseOptionValiantMetamorphose opt)
		{
			var baseArmor = this.Masters.Valiants.Single(x => x.Id == opt.ValiantId);
			var masterId = (int)opt.ValiantMasterId;
			var armorMaster = this.Masters.Valiants.Single(x => x.Id == masterId);
			var accumulation = opt.Accumulation;
			return baseArmor.DressupMetamorphose(armorMaster, accumulation);
		}
		Valiant CreatePseudoValiant(ItemUseOptionValiant opt)
		{
			var baseArmor = this.Masters.Valiants.Single(x => x.Id == opt.ValiantId);
			var armorMaster = this.Masters.Valiants.Single(x => x.Id == opt.ValiantMasterId);
			var accumulation = opt.Accumulation;
			return baseArmor.Dressup(armorMaster, accumulation);
		}
		/// <summary>
		/// Only the first recoverable value whose index matches the code's parameter index is
		/// recovered. If none match, it returns false and diff is left unchanged.
		/// </summary>
		bool IncreaseParameter(Player player, DifferenceBase diff, IEnumerable<RecoverableValue> recoverableValues, ConsumableCode code)
		{
			var values = recoverableValues.Where(x => x.Index == code.ParameterCode.ParameterIndex);
			if (values.Any())
			{
				this.TryRecover(player, values.First(), (int)code.ParameterValue, diff);
				return true;
			}

			return false;
		}
		/// <summary>
		/// Next excludes max, so min 10 and max 20 give a value from 0.10 to 0.19. A boost with the
		/// same parameter code is replaced; otherwise a new one is added with id Count+1.
		/// </summary>
		bool IncreaseBoostByConsumable(Player player, DifferenceBase diff, ConsumableCode code, int min, int max)
		{
			var value = (double)this._random.Next(min, max) / 100.0;
			var boosts = diff.Damaged.JobBoosts;

			var exist = boosts.Where(x => x.Code.ParameterCode == code.ParameterCode);
			if (exist.Any())
			{
				var boost = exist.First().New(value, player);
				diff.ChangeBoost(boost);
			}
			else
			{
				var boost = new JobBoost(boosts.Count + 1, value, code, player);
				diff.AddBoost(boost);
			}

			return true;
		}

		public async Task<CompleteJobInstantlyResponse> CompleteJobInstantly(CompleteJobInstantlyRequest arg)
		{
			this.completionCount++;
			this.JobManager.CompleteInstantly(arg.Id);
			await this.Delay();
			return new CompleteJobInstantlyResponse(this.GetSyncDifferenceBuffer().Confirm());
		}

		public async Task<CreateSoldierResponse> CreateSoldier(CreateSoldierRequest arg)
		{
			var syncDiff = this.GetSyncDifferenceBuffer();
			var master = this.Masters.GetSoldier(arg.Soldier.MasterId);
			var quantity = arg.Soldier.Quantity;
			await this.Delay();

			// Costs scale with quantity. In instant mode the instant cost is charged on the full
			// duration, and the job is then queued with zero seconds.
			var costs = master.Costs.Multiply(quantity);
			this.ResourceManager.Consume(costs);
			var seconds = master.CreationSeconds * quantity;
			if (arg.Instantly)
			{
				this.ConsumeInstantlyCost(syncDiff, seconds, JobType.Soldier);
				seconds = 0;
			}

			// The buffer's soldiers are updated when the job task fires, not at this point.
			this.JobManager.AddSoldier(seconds, arg.Soldier).Task.Fire(t => syncDiff.UpdateSoldiers(arg.Soldier));
			var differences = syncDiff.Confirm();
			return new CreateSoldierResponse(differences);
		}

		public async Task<LoginResponse> Login(LoginRequest arg)
		{
			this._loginCount++;
			await this.Delay();
			var response = new LoginResponse();
			response.ResourcesUpdateTime = GetResoucesUpdateTime(_getGameSettingCount + 1);
			return response;
		}

		IEnumerable<CityBonusSneaker> InitialSneakers(int count)
		{
			var list = new string[]{
				"Mob/FA/001",
				"Mob/FA/002",
				"Mob/FA/003",
				"Mob/FA/004",
				"Mob/FA/005",
				"Mob/FA/006",
			};
			for (int i = 0; i < count; i++)
			{
				var bonus = (i % 2) + 1;
				// bonus alternates 1, 2, 1, 2. For example, i=1 gives 14, "2番" and 10030001.
				// sneakerId keeps increasing across enumerations.
				yield return new CityBonusSneaker(this.sneakerId++, 12 + bonus, string.Format("{0}番", bonus), list, bonus, this.Masters.CreateRewards(bonus, this._random, false), 10010001 + bonus * 10000);
			}
		}
	}
}
