/*
 * Combines a set of soldiers, optional valiants and a SoldierRepository into one value that totals
 * quantity, costs, creation and healing times, march speed and payload. The repository supplies
 * the gain ratios, instant-completion prices and travel time.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels {
    public struct SoldierBundle {
        public IEnumerable<Soldier> Soldiers { get; }
        public IEnumerable<Valiant> Valiants { get; }
        public Valiant Valiant => Valiants?.FirstOrDefault();
        public SoldierRepository Repository { get; }

        public SoldierBundle(IEnumerable<Soldier> soldiers, SoldierRepository repository) : this(soldiers, null, repository) {}

        public SoldierBundle(IEnumerable<Soldier> soldiers, IEnumerable<Valiant> valiants, SoldierRepository repository) {
            // Copying the soldiers into an array means every later enumeration and UpdateQuantity
            // sees the same Soldier objects, and struct copies share that array.
            Soldiers = soldiers.ToArray();
            Valiants = valiants;
            Repository = repository;
        }

        public long GetQuantity() {
            long x = GetSoldierQuantity();
            IEnumerable<Valiant> valiants = Valiants;
            // A null valiant list counts as zero, so 100 soldiers with 2 valiants gives 102.
            int? c = valiants == null ? new int?(0) : valiants.Count();
            return x + c.GetValueOrDefault();
        }

        public long GetSoldierQuantity() {
            return Soldiers.GetQuantity();
        }

        public int GetHourlyOutgo() {
            // Soldiers is null only in a default struct value, because the constructor always
            // assigns an array.
            if(Soldiers == null)
                return 0;

            long sum = Soldiers.Select(x => x.GetHourlyOutgo()).Sum();
            double ratio = Repository.CostCut().GainToRatio();
            // Integer division of the long sum by the double ratio, truncated by the cast: a sum
            // of 1000 with ratio 3.0 gives 333.
            return (int)(sum / ratio);
        }

        public IEnumerable<ParameterIndexedValue> GetCreationCosts() {
            if(Soldiers == null)
                return Enumerable.Empty<ParameterIndexedValue>();

            // Each soldier's gained creation costs are flattened into one sequence before Merge
            // combines them.
            IEnumerable<ParameterIndexedValue> costs = Soldiers.SelectMany(x => x.GetGainedCreationCosts()).Merge();
            return costs;
        }

        public int GetCreationSeconds() {
            if(Soldiers == null)
                return 0;

            int time = Soldiers.Select(x => x.GetGainedCreationSeconds()).Sum();
            return time;
        }

        public IEnumerable<ParameterIndexedValue> GetHealingCosts() {
            if(Soldiers == null)
                return Enumerable.Empty<ParameterIndexedValue>();

            IEnumerable<ParameterIndexedValue> costs = Soldiers.SelectMany(x => x.GetHealingCosts()).Merge();
            return costs;
        }

        /* 治療時間 = ロス兵の治療時間の合計 ÷ 治療速度UP */
        public int GetHealingSeconds() {
            // All is true for an empty array too, so a bundle without soldiers also takes this
            // branch.
            if (Soldiers.All(x => x.Quantity == 0)) return 0;  /* 患者ゼロ！ */

            // Each soldier's seconds are widened to long before summing, so the total cannot
            // overflow int.
            long sum = Soldiers.Select(x => (long) (x.GetHealingSeconds())).Sum();
            var ratio = Repository.HealingSpeedGain().GainToRatio();
            // Any nonzero result is raised to at least one second: a sum of 3 with ratio 4.0 gives
            // 0, which becomes 1.
            return Math.Max(1, (int)(sum / ratio));
        }

        public void UpdateQuantity(int masterId, long quantity) {
            Soldier s = Soldiers.FirstOrDefault(x => x.MasterId == masterId);
            if (s == null) return;  /*指定された兵がいません*/
            // Only the first soldier with that MasterId is changed, in place, and the change is
            // visible through Soldiers.
            s.Quantity = quantity;        
        }

        /// <summary>
        /// These four properties recompute the seconds on every read.
        /// </summary>
        public long CreationInstantlyPrice => Repository.GetInstantlyPrice(GetCreationSeconds(), JobType.SoldierCreation);

        public long HealingInstantlyPrice => Repository.GetInstantlyPrice(GetHealingSeconds(), JobType.Healing); 

        public bool CreationInstantlyPriceSufficiency => Repository.InstantlyPriceSufficiency(GetCreationSeconds(), JobType.SoldierCreation);

        public bool HealingInstantlyPriceSufficiency => Repository.InstantlyPriceSufficiency(GetHealingSeconds(), JobType.Healing);

        public double GetMarchSpeed() {
            IEnumerable<Valiant> valiants = Valiants;
            double speedSum = 
                Soldiers.Where(s => s != null).Select(s => s.GetMarchSpeed(valiants)).Sum() +
                (valiants ?? Enumerable.Empty<Valiant>()).Where(v => v != null).Select(v => v.MarchSpeed).Sum();

            // Averages the speed over soldiers plus valiants. GetRequiredTime returns zero for an
            // empty bundle before this division is reached.
            return speedSum / GetQuantity();
        }

        public int GetPayload() {
            IEnumerable<Valiant> valiants = Valiants;
            int payloadSum = 
                Soldiers.Where(s => s != null).Select(s => s.GetPayload(valiants)).Sum() +
                (valiants ?? Enumerable.Empty<Valiant>()).Where(v => v != null).Select(v => v.Payload).Sum();

            // Unlike the speed, the payload is a plain total and is not averaged.
            return payloadSum;
        }

        public TimeSpan GetRequiredTime(PositionIndex origin, PositionIndex destination, MarchType type) {
            if (GetQuantity() == 0) return TimeSpan.Zero;

            double march = GetMarchSpeed();
            return Repository.GetRequiredTime(origin, destination, march, type);
        }
    }
}
