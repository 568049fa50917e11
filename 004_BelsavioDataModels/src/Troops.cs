/*
 * Troops bundles a fixed array of soldiers, an optional valiant and a soldier repository, and
 * derives totals from them: unit counts, hourly upkeep, creation and healing costs and durations,
 * instant-finish prices, march speed, payload and travel time. Per-soldier figures come from
 * Soldier methods, while gain ratios, prices and route times come from the repository. A troop
 * left at default, or built with a null repository, therefore cannot serve those members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public struct Troops
	{
		public IEnumerable<Soldier> Soldiers { get; private set; }

        public Valiant Valiant { get; private set; }

        SoldierRepositoryBase Repository {get; set;}

        public Troops(IEnumerable<Soldier> soldiers, SoldierRepositoryBase repository)
            : this(soldiers, (Valiant)null, repository)
        { }

        public Troops(IEnumerable<Soldier> soldiers, Valiant valiant, SoldierRepositoryBase repository)
            : this()
        {
            // ToArray fixes the membership at construction, so later changes to the source
            // sequence do not affect the troop.
            Soldiers = soldiers.ToArray();
            Valiant = valiant;
            Repository = repository;
        }

		public long GetQuantity()
		{
			// The valiant counts as one unit, e.g. 100 soldiers plus a valiant give 101.
			return GetSoldierQuantity() + (Valiant == null ? 0 : 1);
		}

        public long GetSoldierQuantity()
        {
            return Soldiers.GetQuantity();
        }


		public int GetHourlyOutgo()
		{
            if(Soldiers==null) return 0;
            var sum = Soldiers.Select(x => x.GetHourlyOutgo()).Sum();
            // The upkeep sum is divided by the repository's cost-cut gain taken as a ratio, then
            // truncated toward zero.
            return (int)(sum / Repository.CostCut().GainToRatio());
		}

        public IEnumerable<ParameterIndexedValue> GetCreationCosts()
        {
            if(Soldiers==null) return Enumerable.Empty<ParameterIndexedValue>();

            var g = Soldiers.SelectMany(x => x.GetGainedCreationCosts()).Merge();

            return g;
        }
        
        public RequirementResource ToRequirementResource(ParameterIndexedValue p)
        {
            var re = new RequirementResource(p);
            re.SetRepository(Repository.RequiredRepository);
            re.SetRepository(Repository.MasterRepository);
            return re;
        }

		public int GetCreationSeconds()
		{
            if(Soldiers==null) return 0;
			return Soldiers.Select(x => x.GetGainedCreationSeconds()).Sum();
		}

        public IEnumerable<ParameterIndexedValue> GetHealingCosts(bool isLightMode)
        {
            if(Soldiers==null) return Enumerable.Empty<ParameterIndexedValue>();

            var g = Soldiers.SelectMany(x => x.GetGainedtHealingCosts(isLightMode)).Merge();
            
            return g;
        }

        public int GetHealingSeconds(bool isLightMode)
        {
			//兵士が０ならば、回復時間０と返す
			if (Soldiers.All(x => x.Quantity == 0))
				return 0;

			var seconds = Soldiers.Select(x => x.GetHealingSeconds(isLightMode)).Sum();
			// Any positive healing need lasts at least one second, e.g. 1 second divided by a
			// ratio of 3 truncates to 0 and is raised to 1.
			return Math.Max(1, (int)(seconds / Repository.HealingSpeedGain().GainToRatio()));
        }
        
        public void UpdateQuantity(int masterId, long quantity)
        {
            var soldier = Soldiers.FirstOrDefault(x => x.MasterId == masterId);
            // A master id with no matching soldier leaves the troop unchanged.
            if(soldier==null) return;
            soldier.Quantity = quantity;
        }

        public long CreationInstantlyPrice { get { return Repository.GetInstantlyPrice(GetCreationSeconds(), JobType.SoldierCreation); } }
        public long GetHealingInstantlyPrice(bool isLightMode) { return Repository.GetInstantlyPrice(GetHealingSeconds(isLightMode), JobType.Healing); }
        public bool CreationInstantlyPriceSufficiency { get { return Repository.InstantlyPriceSufficiency(GetCreationSeconds(), JobType.SoldierCreation); } }
        public bool HealingInstantlyPriceSufficiency(bool isLightMode) { return Repository.InstantlyPriceSufficiency(GetHealingSeconds(isLightMode), JobType.Healing); }


		public double GetMarchSpeed()
		{
            var valiant = Valiant;
            var speed = Soldiers
                .Where(s => s != null)
                .Select(s => s.GetMarchSpeed(valiant))
                .Sum()
                + (valiant?.MarchSpeed ?? 0);
			// Gives the average speed per unit, e.g. 10 soldiers with summed speed 500 plus a
			// valiant of speed 50 give 550 / 11 = 50; with no units, the double division gives NaN
			// or infinity.
			return (double)speed / GetQuantity();
		}

		public int GetPayload(bool isCollection = true)
		{
            var valiant = Valiant;
            var soldierPayload = Soldiers
                .Where(s => s != null)
				.Select(s => s.GetPayload(valiant, isCollection))
				.Sum();
            var payload = soldierPayload + (valiant?.Payload ?? 0);
			return payload;
		}

		public TimeSpan GetRequiredTime(PositionIndex origin, PositionIndex destination, MarchType type)
		{
			// This guard keeps GetMarchSpeed from dividing by a zero unit count.
			if (GetQuantity() == 0)
				return TimeSpan.Zero;

			var speed = GetMarchSpeed();
            return Repository.GetRequiredTime(origin, destination, speed, type);
        }
	}

}
