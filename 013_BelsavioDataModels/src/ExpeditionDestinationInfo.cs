/*
 * Combines one expedition destination master with the player's synced state to answer display
 * questions: how long the expedition takes after boosts, whether its collection is complete, what
 * it requires, which job belongs to it, when it appears and how its ability tiers differ.
 * Instances are built by ToExpeditionDestinationInfo. The collection status is fetched once at
 * construction by the master's id and kept, so it may be null when the repository has no entry for
 * that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    ///     「探索拠点」一件分の情報を表します。
    /// </summary>
    public class ExpeditionDestinationInfo
    {
        private SyncRepository _repository;
        private IEnumerable< Requirement> _requirements;
        private INotifyItemChangedItem<Job> _relatedJob;
        public DateTimeOffset CurrentServerTime => this._repository.Time.CurrentServerTime;
        public ExpeditionDestinationMaster Master { get; }

        /// <summary>
        ///     収集ステータスを読み込みます。
        /// </summary>
        public ExpeditionCollectionStatus CollectionStatus { get; }
        /// <summary>
        ///     拠点のレイアウト情報を取得します。
        /// </summary>
        public Position Layout { get; }

        internal ExpeditionDestinationInfo(SyncRepository repository, ExpeditionDestinationMaster master, Position layout)
        {
            this._repository = repository;
            this.Master = master;
            this.CollectionStatus =
                this._repository.ExpeditionCollectionStatuses.GetItem(this.Master.Id.ToIdentity());
            this.Layout = layout;
        }

        /// <summary>
        ///     必要時間を読み込みます。
        /// </summary>
        public Int32 RequiredSeconds
        {
            get
            { 
                var gain = this._repository.CityAbility.GetActiveBoostedGain(
                    ParameterCode.ExpeditionSpeed.Ability(AbilityOptionalCode.ExpeditionSpeed(this.Master)),
                true);
                // Divides the master's time by the ratio of the active expedition-speed gain and
                // rounds half to even. For example, a ratio of 1.25 turns 3600 seconds into 2880.
                return (Int32)Math.Round(this.OriginalRequiredSeconds / gain.GainToRatio());
            }
        }
        /// <summary>
        ///     原始要求時間を読み込みます。
        /// </summary>
        public Int64 OriginalRequiredSeconds => this.Master.RequiredSeconds;

        /// <summary>
        ///     探索拠点情報の条件が満たされてるか取得します。
        /// </summary>
        /// <returns>探索拠点情報の条件が満たされてるかどうか。<c>true</c> で満たされている。</returns>
        public Boolean IsCompleted()
        {
            if (CollectionStatus == null) return false;
            return CollectionStatus.IsExpeditionAbilityCompleted();
        }

        /// <summary>
        /// 要求素材の一覧を取得します。
        /// </summary>
        public IEnumerable<Requirement> Requirements
            => this._requirements ??
                (this._requirements = this.Master.GetRequirements().With(this._repository.Masters, this._repository.RequiredRepository));

        /// <summary>
        /// 関連するジョブを取得します。
        /// </summary>
        public INotifyItemChangedItem<Job> RelatedJob
        {
            get
            {
                // The holder is cached on first access. With no repository, or when Jobs finds no
                // expedition job whose destination id matches this master, it falls back to a
                // holder built from a null job.
                return this._relatedJob ??
                    (this._relatedJob = this._repository?.Jobs.GetItemHolder(x =>
                        x.Discriminator == JobType.Expedition &&
                        ((JobExpedition)x).ExpeditionDestinationMasterId == this.Master.Id)
                        ?? InventoryItemHolder.GetItemHolder<Job>((Job)null));
            }
        }
        
        /// <summary>
        /// 出現条件を返します。
        /// </summary>
        public Period GetPeriod()
        {
            // A world ability that lists this destination suppresses any period, so the result is
            // null, the same as for permanent destinations.
            if (this._repository.WorldAbility.Item != null)
            {
                var worldAbilityMaster = this._repository.WorldAbility.Item.WorldAbilityMaster;
                if (worldAbilityMaster.ExpeditionDestinationMasterIds.EmptyIfNull().Contains(this.Master.Id)) return null;
            }
    
            switch (this.Master.Discriminator)
            {
                case ExpeditionDestinationMasterType.LimitedPeriod:
                    var limitedPeriod = (ExpeditionDestinationMasterLimitedPeriod)this.Master;
                    return this.GetNextPeriod(this._repository.Time.CurrentServerTime, limitedPeriod.Periods);
                case ExpeditionDestinationMasterType.Periodic:
                    var periodic = (ExpeditionDestinationMasterPeriodic)this.Master;
                    // Periodic windows repeat every span plus interval. Take a span of 3600 and an
                    // interval of 7200, giving a cycle of 10800. Five hours after the initial
                    // start, the floor of 18000/10800 is 1, so the cycle started at 3 hours and
                    // its window closed at 4 hours; the next window, from 6 to 7 hours, is
                    // returned. At exactly 4 hours the current window is still returned, because
                    // the end check is strict.
                    var periodSecs = periodic.TimeSpanSeconds + periodic.IntervalTimeSpanSeconds;
                    var dt = this._repository.Time.CurrentServerTime - periodic.InitialStartDate;
                    var delta = dt.TotalSeconds;
                    // Flooring also handles times before the initial start. One hour before it,
                    // the division gives -1, that window has already ended, and the first window
                    // at the initial start is returned.
                    var div = Math.Floor(delta / periodSecs);
                    var curPeriodStart = periodic.InitialStartDate.AddSeconds(div * periodSecs);
                    if (curPeriodStart.AddSeconds(periodic.TimeSpanSeconds) < this._repository.Time.CurrentServerTime) {
                        //next periodicで表示
                        var nextPeriodicStart = curPeriodStart.AddSeconds(periodSecs);
                        return new Period(nextPeriodicStart, nextPeriodicStart.AddSeconds(periodic.TimeSpanSeconds));
                    }
                    else {
                        return new Period(curPeriodStart, curPeriodStart.AddSeconds(periodic.TimeSpanSeconds));
                    }
                case ExpeditionDestinationMasterType.Permanent:
                    return null;
            }
    
            return null;
        }
    
        private Period GetNextPeriod(DateTimeOffset serverTime, Period[] periods)
        {
            // Returns the earliest-starting period that is available at the server time. If none
            // is, it returns the last element in the array's own order, or null when the array is
            // empty.
            foreach (var period in periods.OrderBy(x => x.Start).ToArray())
            {
                if (period.IsAvailable(serverTime))
                {
                    return period;
                }
            }
            return periods.LastOrDefault();
        }

        /// <summary>
        ///     探索能力の差分情報を返します。
        /// </summary>
        public IEnumerable<ExpeditionAbilityDifference> GetExpeditionAbilityDifferences()
        {
            // A base source with no abilities and a requirement of 0 comes before the master's
            // tiers. With no collection status, the lifted comparison is false for every source,
            // the base included.
            var baseSource = new ExpeditionAbilitySource(Enumerable.Empty<AbilityIndexedValue>(), 0, false);
            var abilities = this.Master.Abilities.EmptyIfNull();
            var sourceSource = abilities.Select(x => new ExpeditionAbilitySource(x.Abilities, x.RequiredCollectionCount, false));

            return baseSource.Singleton()
                .Concat(sourceSource)
                .ExtractExpeditionAbilityDifferences(x => 
                    this.CollectionStatus?.CollectionCount >= x.RequiredCollectionCount, this._repository.CityAbility);
        }
    }
}
