/*
 * Applies sync changes to a SyncRepository and records them so they can be handed out later. Add,
 * Update and Remove, and their Range forms, each wrap a value in a SyncDifference; Add and Update
 * also wire repository references into the value. All of them then go through ChangeDifference,
 * which appends to the shared Differences object and applies the change to the repository at once.
 * Confirm and ConfirmReward hand out what has built up, while ConfirmOnce pops one entry at a time
 * so callers can release changes piece by piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels.Mock
{
    public class SyncDifferenceBuffer
    {
        /// <summary>
        /// Target of every change, and also the source of the Masters handed to values that depend
        /// on the master repository.
        /// </summary>
        public SyncRepository Repository { get; }

        /// <summary>
        /// Changes recorded but not yet handed out. ClearDifferences and Confirm replace this
        /// instance, so a reference taken earlier keeps its contents; ConfirmReward and ConfirmOnce
        /// instead null out or shrink its properties in place.
        /// </summary>
        public SyncDifferences Differences { get; private set; }

        /// <summary>
        /// Starts with a fresh SyncDifferences; the repository is kept for the whole life of the
        /// buffer.
        /// </summary>
        public SyncDifferenceBuffer(SyncRepository _repository)
        {
            this.Repository = _repository;
            this.Differences = new SyncDifferences();
        }

        /// <summary>
        /// Builds an add difference and gives the value its repository links before recording it,
        /// then records the difference and applies it to the repository; the diff is returned to
        /// the caller.
        /// </summary>
        public SyncDifference<T> Add<T>(SyncRepositoryProperties prop, T value)
        {
            var diff = SyncDifference.Add(value);

            SetRepository(value);
            this.ChangeDifference(prop, diff);

            return diff;
        }

        /// <summary>
        /// Injects this buffer's Repository into values that implement
        /// IDependent&lt;SyncRepository&gt;, and its Masters into values that implement
        /// IDependent&lt;MasterRepository&gt;. A value implementing both gets both; any other value
        /// is left untouched.
        /// </summary>
        void SetRepository<T>(T value)
        {
            if (value is IDependent<SyncRepository>)
            {
                (value as IDependent<SyncRepository>).SetRepository(this.Repository);
            }
            if (value is IDependent<MasterRepository>)
            {
                (value as IDependent<MasterRepository>).SetRepository(this.Repository.Masters);
            }
        }

        /// <summary>
        /// Adds the items one by one, so each gets its own difference in enumeration order; the
        /// diffs are not returned, and a null sequence throws when the foreach starts.
        /// </summary>
        public void AddRange<T>(SyncRepositoryProperties prop, IEnumerable<T> value)
        {
            foreach (var v in value)
            {
                Add(prop, v);
            }
        }

        /// <summary>
        /// Same steps as Add but with an update difference; the value's repository links are set
        /// again on every call.
        /// </summary>
        public SyncDifference<T> Update<T>(SyncRepositoryProperties prop, T value)
        {
            var diff = SyncDifference.Update(value);

            SetRepository(value);
            this.ChangeDifference(prop, diff);

            return diff;
        }

        public void UpdateRange<T>(SyncRepositoryProperties prop, IEnumerable<T> value)
        {
            foreach (var v in value)
            {
                Update(prop, v);
            }
        }

        /// <summary>
        /// Unlike Add and Update, this skips SetRepository: the value is recorded and applied as a
        /// removal exactly as it stands.
        /// </summary>
        public SyncDifference<T> Remove<T>(SyncRepositoryProperties prop, T value)
        {
            var diff = SyncDifference.Remove(value);

            this.ChangeDifference(prop, diff);

            return diff;
        }

        /// <summary>
        /// Removes each item separately, in enumeration order, with one difference per item.
        /// </summary>
        public void RemoveRange<T>(SyncRepositoryProperties prop, IEnumerable<T> value)
        {
            foreach (var v in value)
            {
                Remove(prop, v);
            }
        }

        /// <summary>
        /// Drops every pending difference by replacing the object; changes already applied to the
        /// repository stay applied.
        /// </summary>
        public void ClearDifferences()
        {
            this.Differences = new SyncDifferences();
        }

        /// <summary>
        /// Hands over everything recorded since the last clear and starts a new collection, so the
        /// next call returns only changes made in between.
        /// </summary>
        public SyncDifferences Confirm()
        {
            var result = this.Differences;
            ClearDifferences();
            return result;
        }

        /// <summary>
        /// Moves each property that RewardPlanDifferences declares out of Differences, by
        /// reflection, into a new RewardPlanDifferences. Each such property needs a same-named
        /// property on SyncDifferences that accepts its value and can be set to null; otherwise
        /// GetProperty returns null or SetValue throws. Properties that RewardPlanDifferences does
        /// not declare stay pending.
        /// </summary>
        public RewardPlanDifferences ConfirmReward()
        {
            var r = new RewardPlanDifferences();
            var rewardProperties = typeof(RewardPlanDifferences).GetProperties();
            foreach (var rewardProperty in rewardProperties)
            {
                var syncProperty = typeof(SyncDifferences).GetProperty(rewardProperty.Name);
                rewardProperty.SetValue(r, syncProperty.GetValue(Differences, null), null);
                // Nulling the source means a later Confirm or ConfirmOnce cannot hand out the same
                // reward data again.
                syncProperty.SetValue(Differences, null, null);
            }
            return r;
        }

        /// <summary>
        /// Pops from one chosen property only. Jobs, ExpeditionCollectionStatuses, Valiants,
        /// RecommendedSkuItems, RallyAttacks, BlacklistUsers and Bookmarks each lose their last
        /// element, while AnnouncementInfo, PaymentInfo and ColosseumInfo are taken whole. Every
        /// other target, listed in the switch or not, falls through to return null and leaves
        /// Differences unchanged.
        /// </summary>
        SyncDifferences ConfirmOnce(SyncRepositoryProperties target)
        {
            switch (target)
            {
                case SyncRepositoryProperties.User:
                case SyncRepositoryProperties.World:
                case SyncRepositoryProperties.CityPosition:
                    break;
                case SyncRepositoryProperties.Jobs:
                    return new SyncDifferences { Jobs = PopByArray(Differences.Jobs, x => Differences.Jobs = x) };
                case SyncRepositoryProperties.ExpeditionCollectionStatuses:
                    return new SyncDifferences { ExpeditionCollectionStatuses = PopByArray(Differences.ExpeditionCollectionStatuses, x => Differences.ExpeditionCollectionStatuses = x) };
                case SyncRepositoryProperties.Resources:
                case SyncRepositoryProperties.BuildingOutlines:
                case SyncRepositoryProperties.Researches:
                case SyncRepositoryProperties.Soldiers:
                case SyncRepositoryProperties.WoundedSoldiers:
                case SyncRepositoryProperties.LightModeWoundedSoldiers:
                    break;
                case SyncRepositoryProperties.Valiants:
                    return new SyncDifferences { Valiants = PopByArray(Differences.Valiants, x => Differences.Valiants = x) };
                case SyncRepositoryProperties.Consumables:
                case SyncRepositoryProperties.Materials:
                case SyncRepositoryProperties.Equipments:
                case SyncRepositoryProperties.EquipmentCapacity:
                case SyncRepositoryProperties.Enhancers:
                case SyncRepositoryProperties.TreasureBoxes:
                    break;
                case SyncRepositoryProperties.Points:
                    break;
                case SyncRepositoryProperties.MainQuest:
                    break;
                case SyncRepositoryProperties.FirstSituationInfo:
                    break;
                case SyncRepositoryProperties.RankingEventOutlines:
                    break;
                case SyncRepositoryProperties.RecommendedSkuItems:
                    return new SyncDifferences { RecommendedSkuItems = PopByArray(Differences.RecommendedSkuItems, x => Differences.RecommendedSkuItems = x) };
                case SyncRepositoryProperties.Reinforcements:
                    break;
                case SyncRepositoryProperties.RallyAttacks:
                    return new SyncDifferences { RallyAttacks = PopByArray(Differences.RallyAttacks, x => Differences.RallyAttacks = x) };
                case SyncRepositoryProperties.Notifications:
                    break;
                case SyncRepositoryProperties.Badges:
                    break;
                case SyncRepositoryProperties.ChatGroups:
                    break;
                case SyncRepositoryProperties.AnnouncementInfo:
                    return new SyncDifferences { AnnouncementInfo = Return(Differences.AnnouncementInfo, () => Differences.AnnouncementInfo = null) };
                case SyncRepositoryProperties.BlacklistUsers:
                    return new SyncDifferences { BlacklistUsers = PopByArray(Differences.BlacklistUsers, x => Differences.BlacklistUsers = x) };
                case SyncRepositoryProperties.IsPortableAccountRegistered:
                    break;
                case SyncRepositoryProperties.ReadValiantLevel:
                    break;
                case SyncRepositoryProperties.Bookmarks:
                    return new SyncDifferences { Bookmarks = PopByArray(Differences.Bookmarks, x => Differences.Bookmarks = x) };
                case SyncRepositoryProperties.BookmarkCapacity:
                    break;
                case SyncRepositoryProperties.AcquiredLoginBonuses:
                    break;
                case SyncRepositoryProperties.PaymentInfo:
                    return new SyncDifferences { PaymentInfo = Return(Differences.PaymentInfo, () => Differences.PaymentInfo = null) };
                case SyncRepositoryProperties.ColosseumInfo:
                    return new SyncDifferences { ColosseumInfo = Return(Differences.ColosseumInfo, () => Differences.ColosseumInfo = null) };
            }
            return null;
        }

        /// <summary>
        /// Takes a single-valued property whole. A null value returns null without running the
        /// clearing action; otherwise the action nulls the source and the value read beforehand is
        /// returned.
        /// </summary>
        T Return<T>(T value, Action action)
            where T : class
        {
            if (value == null)
                return null;
            action();
            return value;
        }

        /// <summary>
        /// Pops the last element as a one-element array and writes the rest back through the
        /// action. For example, [a, b, c] returns [c] and leaves [a, b], while [a] returns [a] and
        /// leaves an empty array. A later call treats that empty array like null, returning null
        /// without writing anything.
        /// </summary>
        T[] PopByArray<T>(T[] ary, Action<T[]> action)
        {
            if (ary == null || !ary.Any())
                return null;

            var result = ary.Skip(ary.Length - 1).ToArray();
            action(ary.Take(ary.Length - 1).ToArray());

            return result;
        }

        /// <summary>
        /// Records the difference first and then applies it, so if Change throws, the diff is
        /// already in Differences. GetChangeable selects the repository part by both prop and T, so
        /// the two must agree.
        /// </summary>
        void ChangeDifference<T>(SyncRepositoryProperties prop, SyncDifference<T> diff)
        {
            this.Differences.AddSyncDifference(prop, diff);
            var c = this.Repository.GetChangeable<T>(prop);
            c.Change(diff, false);
            return;
        }

        /// <summary>
        /// With a target, this defers to the single-property switch; target.Value is non-nullable,
        /// so the private overload is the one called. Without a target, it builds a SyncDifferences
        /// from every listed property at once: arrays give up their last element, and single values
        /// are taken whole and nulled. Repeated calls therefore drain arrays last-first: Jobs [j1,
        /// j2] yields [j2], then [j1], then null.
        /// </summary>
        public SyncDifferences ConfirmOnce(SyncRepositoryProperties? target = null)
        {
            if (target != null)
                return ConfirmOnce(target.Value);

            // Any property missing from this initializer keeps its pending contents after the
            // call.
            return new SyncDifferences
            {
                User = Return(Differences.User, () => Differences.User = null),
                World = Return(Differences.World, () => Differences.World = null),
                CityPosition = Return(Differences.CityPosition, () => Differences.CityPosition = null),
                Jobs = PopByArray(Differences.Jobs, x => Differences.Jobs = x),
                Resources = Return(Differences.Resources, () => Differences.Resources = null),
                BuildingOutlines = PopByArray(Differences.BuildingOutlines, x => Differences.BuildingOutlines = x),
                Researches = PopByArray(Differences.Researches, x => Differences.Researches = x),
                Soldiers = PopByArray(Differences.Soldiers, x => Differences.Soldiers = x),
                WoundedSoldiers = PopByArray(Differences.WoundedSoldiers, x => Differences.WoundedSoldiers = x),
                LightModeWoundedSoldiers = PopByArray(Differences.LightModeWoundedSoldiers, x => Differences.LightModeWoundedSoldiers = x),
                Valiants = PopByArray(Differences.Valiants, x => Differences.Valiants = x),
                EquipmentSuites = PopByArray(Differences.EquipmentSuites, x => Differences.EquipmentSuites = x),
                Consumables = PopByArray(Differences.Consumables, x => Differences.Consumables = x),
                UsedVipConsumables = PopByArray(Differences.UsedVipConsumables, x => Differences.UsedVipConsumables = x),
                Materials = PopByArray(Differences.Materials, x => Differences.Materials = x),
                Equipments = PopByArray(Differences.Equipments, x => Differences.Equipments = x),
                EquipmentCapacity = Return(Differences.EquipmentCapacity, () => Differences.EquipmentCapacity = null),
                Enhancers = PopByArray(Differences.Enhancers, x => Differences.Enhancers = x),
                TreasureBoxes = PopByArray(Differences.TreasureBoxes, x => Differences.TreasureBoxes = x),
                Points = PopByArray(Differences.Points, x => Differences.Points = x),
                VipPoint = Return(Differences.VipPoint, () => Differences.VipPoint = null),
                MainQuest = Return(Differences.MainQuest, () => Differences.MainQuest = null),
                FirstSituationInfo = Return(Differences.FirstSituationInfo, () => Differences.FirstSituationInfo = null),
                RankingEventOutlines = PopByArray(Differences.RankingEventOutlines, x => Differences.RankingEventOutlines = x),
                RecommendedSkuItems = PopByArray(Differences.RecommendedSkuItems, x => Differences.RecommendedSkuItems = x),
                Reinforcements = PopByArray(Differences.Reinforcements, x => Differences.Reinforcements = x),
                RallyAttacks = PopByArray(Differences.RallyAttacks, x => Differences.RallyAttacks = x),
                Notifications = PopByArray(Differences.Notifications, x => Differences.Notifications = x),
                Badges = PopByArray(Differences.Badges, x => Differences.Badges = x),
                ChatGroups = PopByArray(Differences.ChatGroups, x => Differences.ChatGroups = x),
                ChatContents = PopByArray(Differences.ChatContents, x => Differences.ChatContents = x),
                AnnouncementInfo = Return(Differences.AnnouncementInfo, () => Differences.AnnouncementInfo = null),
                BlacklistUsers = PopByArray(Differences.BlacklistUsers, x => Differences.BlacklistUsers = x),
                WarEvents = PopByArray(Differences.WarEvents, x => Differences.WarEvents = x),
                WorldAbility = Return(Differences.WorldAbility, () => Differences.WorldAbility = null),
                CityWalkerReadInfos = PopByArray(Differences.CityWalkerReadInfos, x => Differences.CityWalkerReadInfos = x),
                IsPortableAccountRegistered = Return(Differences.IsPortableAccountRegistered, () => Differences.IsPortableAccountRegistered = null),
                PaymentInfo = Return(Differences.PaymentInfo, () => Differences.PaymentInfo = null),
                CityBonusSneakers = PopByArray(Differences.CityBonusSneakers, x => Differences.CityBonusSneakers = x),
                Bookmarks = PopByArray(Differences.Bookmarks, x => Differences.Bookmarks = x),
                BookmarkCapacity = Return(Differences.BookmarkCapacity, () => Differences.BookmarkCapacity = null),
                ReadValiantLevel = Return(Differences.ReadValiantLevel, () => Differences.ReadValiantLevel = null),
                AcquiredLoginBonuses = PopByArray(Differences.AcquiredLoginBonuses, x => Differences.AcquiredLoginBonuses = x),
                AllianceMissionResults = PopByArray(Differences.AllianceMissionResults, x => Differences.AllianceMissionResults = x),
                ColosseumInfo = Return(Differences.ColosseumInfo, () => Differences.ColosseumInfo = null),
            };
        }
    }
}
