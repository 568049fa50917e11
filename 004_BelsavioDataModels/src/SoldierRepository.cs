/*
 * Soldier-centred view over a SyncRepository. It reads the parent's soldier inventories, masters,
 * city abilities, jobs, reinforcements and terrain, and combines them into soldier totals, upkeep,
 * boosts and march durations. The totals gather standing soldiers, optionally with wounded,
 * healing and in-creation ones. They add soldiers held by operational jobs in the user repository
 * and soldiers in sent reinforcements, and merge everything through SoldierExtensions.Merge. The
 * class keeps no state besides the parent reference, so each call reads the parent's current data.
 */
using GeneratedCommon;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class SoldierRepository
    {
        /// <summary>
        /// Every member dereferences this reference, so it must not be null. The internal
        /// constructor is the only place it is set.
        /// </summary>
        private readonly SyncRepository _parent;

        internal SoldierRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// プレイヤーのスキル
        /// </summary>
        public CityAbility CityAbility
        {
            get { return _parent.CityAbility; }
        }

        public IEnumerable<SoldierMaster> SoldierMasters
        {
            get { return _parent.Masters.Soldiers; }
        }

        public INotifyItemChangedInventory<Soldier> Soldiers
        {
            get { return _parent.Soldiers; }
        }

        public INotifyItemChangedInventory<Soldier> WoundedSoldiers
        {
            get { return _parent.WoundedSoldiers; }
        }

        public Soldier CreateSoldier(int masterId, long quantity)
        {
            // Only constructs the soldier and attaches the parent's master repository and then the
            // parent itself through chained With calls. The soldier is not added to any inventory
            // here.
            return new Soldier(masterId, quantity).With(_parent.Masters)
                                                  .With(_parent);
        }

        /// <summary>
        /// すべての兵士を取得します。
        /// </summary>
        /// <param name="includeCreationOrWoundedOrHealing">兵士作成中/兵士療養中/兵士治療中の兵士を含むかどうか</param>
        public IEnumerable<Soldier> GetTotalSoldiers(bool includeCreationOrWoundedOrHealing = false)
        {
            // With the flag set, standing soldiers are joined with the wounded, those in healing
            // jobs and those in soldier-creation jobs. Without the flag, only the standing
            // inventory is used.
            var versatileSoldiers = includeCreationOrWoundedOrHealing
                                        ? Soldiers.Items.Concat(GetWoundedSoldiers(true))
                                                        .Concat(GetCreatingSoldiers())
                                        : Soldiers.Items;

            // Soldiers attached to operational jobs in the user repository are included whatever
            // the flag says.
            var versatileSoldierAlsoInOtherChiefs = _parent.UserRepository.GetOperationalJobSoldiers()
                                                           .SelectMany(x => x.Soldiers);

            //入隊中兵士
            var soldiersInComming = _parent.Reinforcements.Items
                                           .Where(x => x.Discriminator == ReinforcementType.Sent)
                                           .SelectMany(x => x.Soldiers);

            // Merge receives the standing group and, as a second argument, the job soldiers
            // followed by the sent-reinforcement soldiers. ToArray turns the result into a
            // snapshot instead of a lazy query over the parent's inventories.
            return SoldierExtensions.Merge(versatileSoldiers,
                                           versatileSoldierAlsoInOtherChiefs.Concat(soldiersInComming))
                                    .ToArray();
        }

        /// <summary>
        /// すべての兵士の数を取得します。
        /// </summary>
        public long GetTotalSoldierQuantity(bool includeCreationOrWoundedOrHealing)
        {
            var totalSoldiers = GetTotalSoldiers(includeCreationOrWoundedOrHealing);
            // Sums Quantity over the merged list. An empty list gives 0.
            return totalSoldiers?.Sum(x => x.Quantity) ?? 0;
        }

        /// <summary>
        /// 兵士数を取得します。
        /// </summary>
        public long GetSoldierQuantity()
        {
            // Counts only the standing inventory. Wounded, job and reinforcement soldiers are left
            // out and entries are not merged.
            return Soldiers.Items.Sum(x => x.Quantity);
        }

        private IEnumerable<Soldier> GetWoundedSoldiers(bool includeHealing)
        {
            // With includeHealing, the wounded inventory is followed by soldiers in healing jobs.
            // The sequence is lazy and reads the inventories when it is enumerated.
            if (includeHealing)
            {
                return WoundedSoldiers.Items.Concat(GetHealingSoldiers());
            }
            return WoundedSoldiers.Items;
        }

        /// <summary>
        /// 負傷兵の数を取得します。
        /// </summary>
        public long GetWoundedSoldierQuantity(bool includeHealing)
        {
            var soldiers = GetWoundedSoldiers(includeHealing);
            // Sums the entries unmerged. A soldier type appearing both as wounded and as healing
            // is counted in both places, and an empty set gives 0.
            return soldiers?.Sum(x => x.Quantity) ?? 0;
        }

        /// <summary>
        /// 治療所から出してから治療が終わるような兵士
        /// </summary>
        private IEnumerable<Soldier> GetHealingSoldiers()
        {
            // Every JobHealing in the job inventory contributes all of its soldiers. OfType drops
            // the other job kinds.
            return _parent.JobRepository
                          .Jobs.Items
                          .OfType<JobHealing>()
                          .SelectMany(x => x.Soldiers);
        }

        /// <summary>
        /// 作成所から出してから作成が終わるような兵士
        /// </summary>
        private IEnumerable<Soldier> GetCreatingSoldiers()
        {
            // Each JobSoldierCreation contributes exactly one Soldier.
            return _parent.JobRepository
                          .Jobs.Items
                          .OfType<JobSoldierCreation>()
                          .Select(x => x.Soldier);
        }

        public long GetTotalPower()
        {
            // Uses the default flag, so wounded, healing and in-creation soldiers add no power.
            // Job and sent-reinforcement soldiers do count.
            return GetTotalSoldiers().Select(x => x.GetPower()).Sum();
        }

        /// <summary>
        /// 兵士の総維持費を取得します
        /// </summary>
        public int GetTotalHourlyOutgo()
        {
            // Uses the same default soldier set as GetTotalPower for the upkeep.
            return GetHourlyOutgo(GetTotalSoldiers());
        }

        /// <summary>
        /// 兵士の維持費を取得します
        /// </summary>
        public int GetHourlyOutgo(IEnumerable<Soldier> soldiers)
        {
            // Wraps the given soldiers in a Troops together with this repository and returns that
            // Troops' hourly outgo.
            return new Troops(soldiers, this).GetHourlyOutgo();
        }
        
        /// <summary>
        /// 指定した時間に不足しているお金を即時に消時するときにかかる金額を取得します
        /// </summary>
        public long GetInstantlyPrice(int requiredSeconds, JobType jobType)
        {
            return _parent.JobRepository.GetInstantlyPrice(requiredSeconds, jobType);
        }

        /// <summary>
        /// 即時消時できるかどうか
        /// </summary>
        public bool InstantlyPriceSufficiency(int requiredSeconds, JobType jobType)
        {
            return _parent.JobRepository.InstantlyPriceSufficiency(requiredSeconds, jobType);
        }

        /// <summary>
        /// 作成できる兵士の一覧を取得します
        /// </summary>
        public IEnumerable<SoldierCreation> GetSoldierCreations()
        {
            // Lazy: each enumeration creates one new SoldierCreation per soldier master, each
            // bound to this repository.
            return SoldierMasters.Select(x => new SoldierCreation(this, x));
        }

        /// <summary>
        /// 兵士の作成/治療/療養にかかる割引を取得します
        /// </summary>
        public int CostCut()
        {
            // The cost and speed methods read GetActiveBoostedGain and the capacity methods read
            // GetActiveBoostedGainedValue from the player's CityAbility, each keyed by its own
            // ParameterCode.
            return CityAbility.GetActiveBoostedGain(ParameterCode.SoldierCost);
        }

        /// <summary>
        /// 兵士の作成にかかる割引を取得します
        /// </summary>
        public int CreationCostCut()
        {
            return CityAbility.GetActiveBoostedGain(ParameterCode.SoldierCreationCost);
        }

        /// <summary>
        /// 兵士の作成にかかるスピードのボーナスを取得します
        /// </summary>
        public int CreationSpeedGain()
        {
            return CityAbility.GetActiveBoostedGain(ParameterCode.SoldierCreationSpeed);
        }

        /// <summary>
        /// 兵士の療養/治療にかかるスピードのボーナスを取得します
        /// </summary>
        public int HealingSpeedGain()
        {
            return CityAbility.GetActiveBoostedGain(ParameterCode.SoldierHealingSpeed);
        }

        /// <summary>
        /// 兵士の収容上限数のボーナスを取得します
        /// </summary>
        public int Capacity()
        {
            return CityAbility.GetActiveBoostedGainedValue(ParameterCode.SoldierCapacity);
        }

        /// <summary>
        /// 兵士の作成所の収容上限数のボーナスを取得します
        /// </summary>
        public int CreationCapacityGainedValue()
        {
            return CityAbility.GetActiveBoostedGainedValue(ParameterCode.SoldierCreationCapacity);
        }

        /// <summary>
        /// 兵士の治療所/療養所の収容上限数のボーナスを取得します
        /// </summary>
        public int HealingCapacityGainedValue()
        {
            return CityAbility.GetActiveBoostedGainedValue(ParameterCode.SoldierHealingCapacity);
        }

        /// <summary>
        /// 枠（兵士の輸送量に関する）の加算値をゲインとして取得します(パーセンテージを加算値に変換して取得する)。
        /// </summary>
        public int GetPayloadGain(IEnumerable<Valiant> valiants)
        {
            // The city's abilities are combined with those of the given valiants through Concat
            // before the Payload gain is computed. The march speed method below follows the same
            // pattern with a different AbilityCode.
            return this.CityAbility.Concat(valiants)
                                   .GetBoostedGain(AbilityCode.Payload, false);
        }

        /// <summary>
        /// 移動速度（行軍速度）のボーナスを取得します。
        /// </summary>
        public int GetMarchSpeedGain(IEnumerable<Valiant> valiants)
        {
            return this.CityAbility.Concat(valiants)
                                   .GetBoostedGain(AbilityCode.MarchSpeed, false);
        }

        /// <summary>
        /// 負傷兵をせん滅数の多い順に並び替えて取得
        /// </summary>
        public IEnumerable<Soldier> GetWoundedSoldiers()
        {
            // The order of the result is whatever WoundedSoldiers.GetItems produces for the
            // argument 0.
            return WoundedSoldiers.GetItems(0);
        }

        /// <summary>
        /// 負傷兵が存在するかどうか
        /// </summary>
        public bool HasWoundedSoldier
        {
            get
            {
                // Becomes true as soon as the wounded inventory yields one entry. Soldiers in
                // healing jobs are not considered.
                return GetWoundedSoldiers().Any();
            }
        }

        /// <summary>
        /// 兵士の入隊情報を取得します
        /// </summary>
        /// <param name="type">入隊情報の種類</param>
        public IEnumerable<Reinforcement> GetReinforcements(ReinforcementType type)
        {
            // Lazy filter over the parent's reinforcements by an exact Discriminator match,
            // re-evaluated on each enumeration.
            return _parent.Reinforcements
                          .Items
                          .Where(x => x.Discriminator == type);
        }

        /// <summary>
        /// 支援受領した兵士の総数
        /// </summary>
        public long ReceivedReinforcementSoldierQuantity
        {
            get
            {
                // Counts only received reinforcements, through GetQuantity. Sent reinforcements
                // are excluded.
                return GetReinforcements(ReinforcementType.Received).GetQuantity();
            }
        }

        /// <summary>
        /// 行軍速度。キャラクターが移動するスピードです
        /// </summary>
        private double MarchSpeedCellsPerMinutes
        {
            get { return _parent.Masters.Operation.MarchSpeedCellsPerMinutes; }
        }

        /// <summary>
        /// 攻撃を行うユーザーの出撃リキャストタイムの加算秒数
        /// </summary>
        private int AdditionalSecondsByAttackToUser
        {
            get { return _parent.Masters.Operation.AdditionalSecondsByAttackToUser; }
        }

        private TerrainMaster WorldTerrain
        {
            get { return _parent.WorldTerrain; }
        }

        /// <summary>
        /// 指定した座標から到着するまでに必要な時間を取得します
        /// </summary>
        /// <param name="origin">出撃城のインデックス</param>
        /// <param name="destination">目的地のインデックス</param>
        /// <param name="averageSpeed">兵士全体の平均の移動速度</param>
        /// <param name="type">移動の種類</param>
        public TimeSpan GetRequiredTime(PositionIndex origin, PositionIndex destination, double averageSpeed, MarchType type)
        {
            // Extra seconds are added only for Go and Scout marches. Every other MarchType adds 0.
            var additionalSecondsByAttackToUser = type == MarchType.Go || type == MarchType.Scout
                                                      ? AdditionalSecondsByAttackToUser
                                                      : 0;
            // The raw distance is scaled by the terrain's march rate between the two positions
            // before the speed is applied.
            var distance = PositionIndex.GetDistance(origin, destination);

            // 移動倍率を加味する
            distance *= WorldTerrain.GetMarchEffectiveRate(origin, destination);

            // 兵士全体の平均の移動速度
            var speedPerMinute = averageSpeed / 60 * MarchSpeedCellsPerMinutes;
            // Example: a scaled distance of 30, averageSpeed 120 and MarchSpeedCellsPerMinutes 2
            // give 120 / 60 * 2 = 4, and 30 / 4 = 7.5. The int cast truncates this to 7, and the
            // Go or Scout extra seconds are then added.
            var durationSeconds = (int) (distance / speedPerMinute) + additionalSecondsByAttackToUser;

            return TimeSpan.FromSeconds(durationSeconds);
        }

        /// <summary>
        /// 指定した2座標の間にテレポートエリアが存在するかどうか
        /// </summary>
        public bool IntersectsTeleportAreas(PositionIndex origin, PositionIndex destination)
        {
            // Delegates to the world terrain's Intersects for the segment between the two
            // positions.
            return WorldTerrain.Intersects(origin, destination);
        }
    }
}
